/*
 * Exports the structure base folder to a new backup file behind a progress dialog. It then
 * refreshes the backup list of the popup that started it. The export runs in RunInBackground, and
 * OnPostExecute updates the list and closes the dialog.
 */
using System;
using Android.OS;
using DraveBex;
using Android.App;
using Android.Content;
using Base;

namespace DialogoBuilderLib
{
	internal class SalvaBackupTask : AsyncTask<int, int, int>
	{
		private Context parent;
		private BackupPopup popup;
		private DialogProgress pd;
		private string path;

		public SalvaBackupTask (Context parent, string path, BackupPopup bpopup)
		{
			this.path = path;
			this.parent = parent;
			this.popup = bpopup;
			pd = new DialogProgress (parent);
		}
		protected override void OnPreExecute ()
		{
			pd.SetTitle(Resource.String.pdSavingTitle);
			pd.SetMessage(parent.Resources.GetString(Resource.String.pdMsgSavingBackup));
			pd.Show ();
		}

		protected override int RunInBackground (params int[] @params)
		{
			// The file name comes from the current day, month, two-digit year and time, with dots
			// in place of colons and a .dlgb extension. Saves made in different seconds therefore
			// get different files.
			DialogUtils.esportaStruttura(GrigliaUtils.pathBase, path +"/"+DateTime.Now.ToString("dd-MM-yy HH.mm.ss")+".dlgb",parent.Resources.GetString(Resource.String.versionvalue));
			GC.Collect ();
			return (0);
		}

		protected override void OnPostExecute (int result)
		{
			popup.calcolaListaBackup ();
			pd.Completed = true;
			pd.Dismiss ();

		}
	}
}
