/*
 * Lists the .dlgb backups found in Dialog/Backup on external storage, newest first, and lets the
 * user save a new backup, restore the selected one or close the popup. Saving and restoring run as
 * separate tasks. The save task is handed this popup, and the public calcolaListaBackup rereads
 * the folder into a new adapter.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Views;
using Android.Widget;

using Base;
using DraveBex;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Popup dei backup (.dlgb) di tutte le strutture: ne salva uno nuovo, carica o cancella quelli esistenti.
	/// </summary>
	public class BackupPopup : ActivityPopup
	{
		AlertDialog popup;
		View popupLayout;
		ListView listaBackup;
		BackupAdapter adapter;
		string cartellaBackup;

		public BackupPopup(Activity parent) : base(parent)
		{
			// The path is fixed here. Later Directory.Exists checks decide whether the folder gets
			// created (on save) or is treated as empty (when listing).
			cartellaBackup = Android.OS.Environment.ExternalStorageDirectory.Path + "/Dialog/Backup";
		}

		public override void Show()
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(parent, 2);
			LayoutInflater inflater = LayoutInflater.From(parent);
			popupLayout = inflater.Inflate(Resource.Layout.backupLayout, null);
			builder.SetView(popupLayout);
			popup = builder.Create();

			TextView titleTV = popupLayout.FindViewById<TextView>(Resource.Id.title);
			titleTV.Text = parent.Resources.GetString(Resource.String.lblBackup);
			DialogUtils.InitializeHeadFont(titleTV, DialogUtils.dm.WidthPixels * 2);

			listaBackup = popupLayout.FindViewById<ListView>(Resource.Id.backups);
			Button salva = popupLayout.FindViewById<Button>(Resource.Id.btnSalva);
			Button carica = popupLayout.FindViewById<Button>(Resource.Id.btnCarica);
			Button chiudi = popupLayout.FindViewById<Button>(Resource.Id.btnclose);
			DialogUtils.initializeButtonFont(salva, DialogUtils.dm.WidthPixels);
			DialogUtils.initializeButtonFont(carica, DialogUtils.dm.WidthPixels);

			calcolaListaBackup();

			salva.Click += (sender, e) =>
			{
				if (!Directory.Exists(cartellaBackup))
					Directory.CreateDirectory(cartellaBackup);
				new SalvaBackupTask(parent, cartellaBackup, this).Execute();
			};

			carica.Click += (sender, e) =>
			{
				// A selection below zero means no row is picked. A null adapter means the list was
				// never built.
				if (adapter == null || adapter.selection < 0)
				{
					DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgBackupNotSelected), false, (res) => { }, parent);
					return;
				}
				// The list shows names without their extension, so the full path is rebuilt: the
				// name "b1" gives cartellaBackup + "/b1.dlgb".
				string file = cartellaBackup + "/" + adapter.GetItem() + "." + SupportedMediaTypes.DIALOGO_BACKUP;
				DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgBackupCleansAll), true, (res) =>
				{
					// The load task starts only after the warning is confirmed with Ok. Any other
					// answer leaves this popup open.
					if (res == Result.Ok)
					{
						new CaricaBackupTask(parent, file).Execute();
						popup.Cancel();
						popup.Dismiss();
					}
				}, parent);
			};

			chiudi.Click += (sender, e) =>
			{
				popup.Cancel();
				popup.Dismiss();
			};

			popup.Show();
		}

		//rilegge i backup della cartella, dal più recente
		public void calcolaListaBackup()
		{
			List<string> nomi = new List<string>();
			if (Directory.Exists(cartellaBackup))
			{
				List<FileInfo> files = new List<FileInfo>(new DirectoryInfo(cartellaBackup).GetFiles("*." + SupportedMediaTypes.DIALOGO_BACKUP));
				// Comparing b to a reverses the default ascending order, so the most recently
				// written backup comes first.
				files.Sort((a, b) => b.LastWriteTime.CompareTo(a.LastWriteTime));
				foreach (FileInfo f in files)
					nomi.Add(System.IO.Path.GetFileNameWithoutExtension(f.Name));
			}
			// Before Show has found the ListView, the names are read but no adapter is made, so
			// the load button treats nothing as selected.
			if (listaBackup != null)
			{
				adapter = new BackupAdapter(parent, Resource.Layout.backupTemplate, nomi.ToArray(), cartellaBackup, this);
				listaBackup.Adapter = adapter;
			}
		}
	}
}
