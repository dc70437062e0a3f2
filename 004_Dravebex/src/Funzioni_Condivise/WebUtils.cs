using System;
using System.Collections.Generic;
using System.Net.Http;
using Android.Content;
using Android.Net;

namespace DraveBex
{
	/// <summary>
	/// Connessione di rete e invio di moduli ai server di registrazione e licenza
	/// </summary>
	public static class WebUtils
	{
		/// <summary>
		/// TRUE se c'e' una connessione di rete attiva
		/// </summary>
		public static bool IsConnected(Context ctx)
		{
			ConnectivityManager cm = (ConnectivityManager)ctx.GetSystemService(Context.ConnectivityService);
			NetworkInfo attiva = cm == null ? null : cm.ActiveNetworkInfo;
			return attiva != null && attiva.IsConnected;
		}

		/// <summary>
		/// TRUE se la connessione attiva e' una rete WiFi
		/// </summary>
		public static bool WiFiConnected(Context ctx)
		{
			ConnectivityManager cm = (ConnectivityManager)ctx.GetSystemService(Context.ConnectivityService);
			NetworkInfo attiva = cm == null ? null : cm.ActiveNetworkInfo;
			return attiva != null && attiva.IsConnected && attiva.Type == ConnectivityType.Wifi;
		}

		/// <summary>
		/// Invia i dati come modulo (POST) all'indirizzo e ritorna la risposta del server;
		/// stringa vuota se il server non risponde
		/// </summary>
		public static string GetServerResponse(Dictionary<string, string> data, string url)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				{
					client.Timeout = TimeSpan.FromSeconds(30);
					HttpResponseMessage risposta = client.PostAsync(url, new FormUrlEncodedContent(data)).Result;
					if (!risposta.IsSuccessStatusCode)
						return "";
					return risposta.Content.ReadAsStringAsync().Result;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("GetServerResponse: " + e.Message);
				return "";
			}
		}
	}
}
