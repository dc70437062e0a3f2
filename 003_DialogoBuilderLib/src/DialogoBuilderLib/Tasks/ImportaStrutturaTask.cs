/*
 * Imports a .dlgs archive on a background thread while a progress dialog is shown, then reports
 * the outcome with a toast. The background step returns 0 for success and 1 for failure.
 * OnPostExecute reads that code and, on success, refreshes the flipper when the parent is a
 * MainActivity.
 */
using System;
using System.IO;
using Android.OS;
using Android.App;
using Android.Widget;
using DraveBex;
using Base;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Importa una struttura esportata (.dlgs): la scompatta in Strutture/nuovoNome,
	/// rinominandola se il nome scelto è diverso da quello dell'archivio.
	/// </summary>
	public class ImportaStrutturaTask : AsyncTask<int, int, int>
	{
		private Activity parent;
		private DialogProgress pd;
		private string zipPath;
		private string vecchioNome;
		private string nuovoNome;

		public ImportaStrutturaTask(string zipPath, string vecchioNome, string nuovoNome, Activity parent)
		{
			this.zipPath = zipPath;
			this.vecchioNome = vecchioNome;
			this.nuovoNome = nuovoNome;
			this.parent = parent;
			pd = new DialogProgress(parent);
		}

		protected override void OnPreExecute()
		{
			pd.SetTitle(Resource.String.pdImportTitle);
			pd.SetMessage(parent.Resources.GetString(Resource.String.pdMsgImportingStructure));
			pd.Show();
		}

		protected override int RunInBackground(params int[] @params)
		{
			try
			{
				// When importaStruttura returns false, the import fails without logging anything.
				// Only exceptions are recorded through SaveError.
				if (!DialogUtils.importaStruttura(zipPath, vecchioNome, nuovoNome))
					return 1;
				try
				{
					// Porting runs on the Strutture folder after unpacking. An exception from it
					// is swallowed and does not turn the import into a failure.
					Porting port = new Porting(GrigliaUtils.pathBase + "/Strutture/", "1.0.0", parent);
					port.PortingAllStructures();
				}
				catch { }
				// The name is added to the shared list only when absent, so importing again under
				// the same name adds no duplicate.
				if (!DialogUtils.nomiStrutture.Contains(nuovoNome))
					DialogUtils.nomiStrutture.Add(nuovoNome);
				return 0;
			}
			catch (Exception e)
			{
				DialogUtils.SaveError("ImportaStrutturaTask", e.Message);
				return 1;
			}
		}

		protected override void OnPostExecute(int result)
		{
			pd.Completed = true;
			pd.Dismiss();
			if (result == 0)
			{
				Toast.MakeText(parent, Resource.String.tMsgImportSuccess, ToastLength.Short).Show();
				if (parent is MainActivity)
					((MainActivity)parent).RicalcolaFlipper();
			}
			else
				Toast.MakeText(parent, Resource.String.tMsgImportFail, ToastLength.Short).Show();
		}
	}
}
