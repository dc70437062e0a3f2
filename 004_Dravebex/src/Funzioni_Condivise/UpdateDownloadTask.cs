using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using Base;

namespace DraveBex
{
	/// <summary>
	/// Scarica l'aggiornamento indicato dal server (il pacchetto dell'app) mostrando l'avanzamento, poi ne avvia l'installazione.
	/// Il lavoro parte dal costruttore.
	/// </summary>
	public class UpdateDownloadTask
	{
		private string updateUrl;
		private TextView lblLoad;
		private ProgressBar pb;
		private MainLoadActivity parent;

		public UpdateDownloadTask(string updateUrl, TextView lblLoad, ProgressBar pb, MainLoadActivity parent)
		{
			this.updateUrl = updateUrl.Trim();
			this.lblLoad = lblLoad;
			this.pb = pb;
			this.parent = parent;
			lblLoad.Text = parent.Resources.GetString(Resource.String.pdMsgDownload);
			pb.Progress = 0;
			Task.Run(() => Scarica());
		}

		private void Scarica()
		{
			string cartella = Android.OS.Environment.ExternalStorageDirectory.Path + "/Dialog";
			string destinazione = cartella + "/update.apk";
			try
			{
				Directory.CreateDirectory(cartella);
				using (HttpClient client = new HttpClient())
				using (HttpResponseMessage risposta = client.GetAsync(updateUrl, HttpCompletionOption.ResponseHeadersRead).Result)
				{
					risposta.EnsureSuccessStatusCode();
					long totale = risposta.Content.Headers.ContentLength ?? -1;
					using (Stream sorgente = risposta.Content.ReadAsStreamAsync().Result)
					using (FileStream file = new FileStream(destinazione, FileMode.Create, FileAccess.Write))
					{
						byte[] buffer = new byte[8192];
						long letti = 0;
						int n;
						while ((n = sorgente.Read(buffer, 0, buffer.Length)) > 0)
						{
							file.Write(buffer, 0, n);
							letti += n;
							if (totale > 0)
							{
								int percentuale = (int)(letti * 100 / totale);
								parent.RunOnUiThread(() => pb.Progress = percentuale);
							}
						}
					}
				}
				parent.RunOnUiThread(() =>
				{
					pb.Progress = 100;
					Intent install = new Intent(Intent.ActionView);
					install.SetDataAndType(DialogUtils.UriPerAltreApp(parent, new Java.IO.File(destinazione)), "application/vnd.android.package-archive");
					install.SetFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
					parent.StartActivity(install);
					parent.Finish();
				});
			}
			catch (Exception e)
			{
				Console.WriteLine("UpdateDownloadTask: " + e.Message);
				parent.RunOnUiThread(() =>
				{
					DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertDownloadErrorTitle), parent.Resources.GetString(Resource.String.alertMsgDownloadFail), false, res =>
					{
						parent.ToUserSide(false);
					}, parent);
				});
			}
		}
	}
}
