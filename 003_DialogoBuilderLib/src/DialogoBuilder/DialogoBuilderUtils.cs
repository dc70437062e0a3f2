/*
 * Sends a string dictionary as a compact JSON POST body to the given URL and returns the server's
 * reply body as text. The partial GrigliaUtils class also holds public static references that any
 * caller can read or replace.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;

using Android.App;
using Android.Content;
using Android.Database;
using Android.Provider;
using Android.Views;
using Android.Runtime;
using Android.Webkit;

using Java.Lang;
using Newtonsoft.Json;
using Base;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using DraveBex;

namespace DialogoBuilderLib
{
	public static partial class GrigliaUtils
	{
		public static GrigliaActivity parent;
		public static ShareInfo shareInfoOfGrid;
		public static CameraSurfaceView attualeCSV;

		public static string GetServerResponse (Dictionary<string, string> info, string url)
		{
			// Formatting.None keeps the body on one line, so a single entry "a" → "1" becomes
			// {"a":"1"}.
			var json = JsonConvert.SerializeObject (info, Formatting.None);
			var request = (HttpWebRequest)WebRequest.Create (url);
			request.ContentType = "application/json";
			request.Method = "POST";
			// With KeepAlive off, the connection is closed after this one exchange instead of
			// being reused.
			request.KeepAlive = false;
			try {
				// The body has to be fully written before GetResponse, which sends the request and
				// waits for the reply.
				using (var sw = new StreamWriter (request.GetRequestStream ())) {
					sw.Write (json);
					sw.Flush ();
					sw.Close ();
					try {
					var httpResponse = (HttpWebResponse)request.GetResponse ();
					using (var sr = new StreamReader (httpResponse.GetResponseStream ())) {
						// ReadToEnd blocks until the whole body has arrived, so the method is
						// synchronous from start to finish.
						var result = sr.ReadToEnd ();
						return result;
					}
					} catch {
						return "TRUE";
					}
				}
			} catch {
				return "TRUE";
			}
		}
	}
}
