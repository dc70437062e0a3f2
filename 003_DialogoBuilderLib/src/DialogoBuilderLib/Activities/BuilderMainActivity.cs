using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using Base;
using DraveBex;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Schermata principale del costruttore: il menu delle strutture di DraveBex con le voci dell'editor
	/// (crea, modifica, importa, visualizza strutture e griglie, impostazioni, backup).
	/// </summary>
	[Activity(Label = "Dialogo AAC", ScreenOrientation = ScreenOrientation.SensorLandscape)]
	public class BuilderMainActivity : MainActivity
	{
		protected override void VisualizzaStruttura()
		{
			ShowStruttura(true);
		}

		protected override void VisualizzaGriglia()
		{
			ShowStruttura(false);
		}

		//elenco delle strutture (struttura = true) o delle griglie della struttura scelta
		public override void ShowStruttura(bool struttura)
		{
			string title = Resources.GetString(struttura ? Resource.String.popupTitleSelectStructToView : Resource.String.popupTitleSelectGridToView);
			string indietro = Resources.GetString(Resource.String.lblBack);
			new BuilderViewStructPopup(this, title, indietro, !struttura, (res) =>
			{
				if (res == Result.Ok)
					RicalcolaFlipper();
			}).Show();
		}

		protected override void CreaStruttura()
		{
			new NamePopup(this, Resources.GetString(Resource.String.popupTitleStructName), Resources.GetString(Resource.String.popupBtnSaveStruct), true, (nome, popup) =>
			{
				if (string.IsNullOrEmpty(nome) || !RegularExpressionUtils.IsValidGridNameString(nome))
				{
					DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgInvalidStructName), false, (res) => { }, this);
				}
				else if (DialogUtils.nomiStrutture.Contains(nome))
				{
					DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgStructAlreadyExists), false, (res) => { }, this);
				}
				else
				{
					Intent intent = new Intent(this, typeof(CreaStrutturaActivity));
					intent.PutExtra("NomeStruttura", nome);
					intent.PutExtra("Mode", 0);
					popup.Dismiss();
					StartActivity(intent);
					Finish();
				}
			}).Show();
		}

		protected override void ModificaStruttura()
		{
			if (antStruct.Attuale < 0 || antStruct.Attuale >= antStruct.structureNames.Count)
				return;
			string nomeStruttura = antStruct.structureNames[antStruct.Attuale];
			GrigliaUtils.pathStrutture = GrigliaUtils.pathBase + "/Strutture/" + nomeStruttura;
			Intent intent = new Intent(this, typeof(CreaStrutturaActivity));
			intent.PutExtra("PathXML", GrigliaUtils.pathStrutture + "/" + nomeStruttura + ".dsrt");
			intent.PutExtra("Mode", 1);
			StartActivity(intent);
			Finish();
		}

		protected override void AvviaStruttura()
		{
			if (DialogUtils.nomiStrutture.Count > 0)
				StartActivity(new Intent(this, typeof(LatoUtente)));
			else
				DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgNoStruct), false, (res) => { }, this);
		}

		protected override void ImportaStruttura()
		{
			new StructsExplorerPopup(this, Resources.GetString(Resource.String.btnImportStruct), Resources.GetString(Resource.String.popupBtnImport), Android.OS.Environment.ExternalStorageDirectory.Path, StructExplorerOperation.Importa, (pathStruttura, pathCartella, popup) =>
			{
				if (pathStruttura == "")
				{
					DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgNoFileChoose), false, (res) => { }, this);
					return;
				}
				string nome = System.IO.Path.GetFileNameWithoutExtension(pathStruttura);
				if (DialogUtils.nomiStrutture.Contains(nome))
				{
					DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgWantOverrideStruct), true, (res) =>
					{
						if (res == Result.Ok)
						{
							if (Directory.Exists(GrigliaUtils.pathBase + "/Strutture/" + nome))
								Directory.Delete(GrigliaUtils.pathBase + "/Strutture/" + nome, true);
							new ImportaStrutturaTask(pathStruttura, nome, nome, this).Execute();
							popup.Dismiss();
						}
					}, this);
				}
				else
				{
					new ImportaStrutturaTask(pathStruttura, nome, nome, this).Execute();
					popup.Dismiss();
				}
			}).Show();
		}

		protected override void Impostazioni()
		{
			new SettingsPopup(this).Show();
		}

		protected override void Backup()
		{
			new BackupPopup(this).Show();
		}

		protected override void Info()
		{
			new InfoPopup(this).Show();
		}
	}
}
