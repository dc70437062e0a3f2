/*
 * Shows a dialog that browses device folders in a grid, starting from startPath, and confirms the
 * choice through a virtual Conferma that derived popups override. The DirectoryAdapter receives
 * this popup, the extension filter and whether files may be picked. Location shows the current
 * folder, and Selection starts empty; overrides of Conferma read both.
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
	/// Popup che sfoglia le cartelle del dispositivo (DirectoryAdapter) e sceglie una cartella o un file
	/// con una delle estensioni accettate. È la base dei popup Media/SaveImage/Structs Explorer.
	/// </summary>
	public class FileExplorerPopup : ActivityPopup
	{
		protected AlertDialog popup;
		protected View popupLayout;
		protected string title;
		protected string btnText;
		protected string startPath;
		protected bool fileSelectable;
		protected List<string> extensions;

		public TextView Location;
		public GridView Directories;
		public string Selection { get; set; }

		public FileExplorerPopup(Activity ctx, string title, string btnText, string startPath, bool fileSelectable, List<string> extensions) : base(ctx)
		{
			this.title = title;
			this.btnText = btnText;
			this.startPath = startPath;
			this.fileSelectable = fileSelectable;
			// A null extension list becomes an empty one, so the adapter never receives null.
			this.extensions = extensions ?? new List<string>();
			Selection = "";
		}

		public override void Show()
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(parent, 2);
			LayoutInflater inflater = LayoutInflater.From(parent);
			popupLayout = inflater.Inflate(Resource.Layout.ScegliMultimedialeLayout, null);
			builder.SetView(popupLayout);
			popup = builder.Create();

			TextView titleTV = popupLayout.FindViewById<TextView>(Resource.Id.title);
			titleTV.Text = title;
			DialogUtils.InitializeHeadFont(titleTV, DialogUtils.dm.WidthPixels * 2);

			Location = popupLayout.FindViewById<TextView>(Resource.Id.lblActualPath);
			Directories = popupLayout.FindViewById<GridView>(Resource.Id.files);
			Button conferma = popupLayout.FindViewById<Button>(Resource.Id.btnConferma);
			Button chiudi = popupLayout.FindViewById<Button>(Resource.Id.btnclose);

			// The start folder is created when missing, so the adapter always has a folder to
			// list.
			if (!Directory.Exists(startPath))
				Directory.CreateDirectory(startPath);
			// Trailing slashes are dropped for display. A path made only of slashes, such as "/",
			// trims to empty and is put back as "/".
			Location.Text = startPath.TrimEnd('/');
			if (Location.Text == "")
				Location.Text = "/";

			// Grid icons are 8% of the screen width: 96 pixels on a screen 1200 pixels wide.
			int dimensione = (int)(DialogUtils.dm.WidthPixels * 0.08);
			Directories.Adapter = new DirectoryAdapter(parent, Location.Text, dimensione, this, fileSelectable, extensions);

			conferma.Text = btnText;
			DialogUtils.initializeButtonFont(conferma, DialogUtils.dm.WidthPixels);
			conferma.Click += (sender, e) => Conferma();
			chiudi.Click += (sender, e) =>
			{
				popup.Cancel();
				popup.Dismiss();
			};

			popup.Show();
		}

		//il bottone di conferma: i popup derivati decidono cosa fare della scelta
		protected virtual void Conferma()
		{
			// The base behaviour only closes the dialog. Overrides that call it after their own
			// work get the same closing.
			popup.Cancel();
			popup.Dismiss();
		}
	}
}
