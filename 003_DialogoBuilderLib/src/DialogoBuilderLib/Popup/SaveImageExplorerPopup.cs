/*
 * Picks a destination folder (files cannot be selected) and copies an existing image there under
 * its own file name. Show does not open when the image path is empty or the file is missing.
 * Conferma does not overwrite a file that already exists.
 */
using System;
using System.IO;

using Android.App;
using Android.Widget;

using Base;

namespace DialogoBuilderLib
{
	/// <summary>
	/// Sceglie una cartella e ci salva una copia dell'immagine della cella o dello sfondo.
	/// </summary>
	public class SaveImageExplorerPopup : FileExplorerPopup
	{
		string imagePath;

		public SaveImageExplorerPopup(Activity ctx, string title, string btnText, string startPath, string imagePath)
			: base(ctx, title, btnText, startPath, false, null)
		{
			this.imagePath = imagePath;
		}

		public override void Show()
		{
			if (string.IsNullOrEmpty(imagePath) || !File.Exists(imagePath))
			{
				DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgNoImageToSave), false, (res) => { }, parent);
				return;
			}
			base.Show();
		}

		protected override void Conferma()
		{
			// The current folder is joined with the source file name: /sdcard/Pictures and
			// /x/foto.png give /sdcard/Pictures/foto.png.
			string destinazione = Location.Text.TrimEnd('/') + "/" + System.IO.Path.GetFileName(imagePath);
			if (File.Exists(destinazione))
			{
				DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgImageAlreadyExist), false, (res) => { }, parent);
				return;
			}
			try
			{
				File.Copy(imagePath, destinazione);
				Toast.MakeText(parent, parent.Resources.GetString(Resource.String.tMsgImageSaveAs) + destinazione, ToastLength.Short).Show();
			}
			catch (Exception e)
			{
				DialogUtils.SaveError("SaveImageExplorerPopup", e.Message);
				Toast.MakeText(parent, Resource.String.tMsgImageSaveError, ToastLength.Short).Show();
			}
			// The dialog closes whether the copy succeeded or threw. Only the existing-file case
			// returns early and keeps it open.
			base.Conferma();
		}
	}
}
