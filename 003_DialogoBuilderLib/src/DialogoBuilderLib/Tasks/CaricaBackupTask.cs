/*
 * Restores a backup from the given path behind a progress dialog, then reloads the main view.
 * OnPreExecute shows the dialog, RunInBackground restores and ports the structures, and
 * OnPostExecute refreshes the view and dismisses the dialog. The parent must be a MainActivity, or
 * the cast in OnPostExecute throws.
 */
using System;
using Android.OS;
using DraveBex;
using Android.App;
using Base;

namespace DialogoBuilderLib
{
	internal class CaricaBackupTask : AsyncTask<int, int, int>
	{
		private Activity parent;
		private DialogProgress pd;
		private string path;

		public CaricaBackupTask (Activity parent, string path)
		{
			this.path = path;
			this.parent = parent;
			pd = new DialogProgress (parent);
		}
		protected override void OnPreExecute ()
		{
			pd.SetTitle(Resource.String.pdLoadingTitle);
			pd.SetMessage(parent.Resources.GetString(Resource.String.pdMsgLoadingBackup));
			pd.Show ();
		}

		protected override int RunInBackground (params int[] @params)
		{
			DialogUtils.RipristinaBackup(path,parent);
			// A porting failure is swallowed, so the UI still reloads with whatever the restore
			// produced.
			try{
				Porting port = new Porting (GrigliaUtils.pathBase + "/Strutture/", "1.0.0", parent);
				port.PortingAllStructures ();
			}catch{}
			return (0);
		}

		protected override void OnPostExecute (int result)
		{
			DialogUtils.principale.Carica();
			((MainActivity)parent).RicalcolaFlipper();
			pd.Completed = true;
			pd.Dismiss ();

		}
	}
}
