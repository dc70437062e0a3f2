/*
 * Lets the user choose, preview and confirm a background for the current grid. OnCreate copies the
 * shared grid's background settings (image path, stretch flag, keep-proportions flag, colour) from
 * Base.GrigliaUtils.grigliaViewAttuale into a local preview GrigliaView. It then sizes the screen
 * as fractions of the display metrics and wires the buttons. The PACS and device browsers,
 * activity results and web-search completion all put a new path into Igrid.sfondoPath and call
 * RestorePreviewInterface to rebuild the preview. Nothing reaches the shared grid until the done
 * line copies the preview's values back, records the old ones in the operation history and
 * finishes with Result.Ok.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Base;
using DraveBex;
using Java.Util;
using System;
using System.IO;

using Android.Views;

namespace DialogoBuilderLib
{
	[Activity(Label = "Dialogo AAC", ScreenOrientation = ScreenOrientation.SensorLandscape)]
	public class SfondoGrigliaActivity : IWebSearchActivity, View.IOnTouchListener, IDialogInterfaceOnClickListener
	{ 
		/// <summary>
		/// Created anew on each browse, so each field holds the browser opened last.
		/// </summary>
		private LocalImageNavigation localImageNavigator;
		private PacsNavigation navigator;

		/// <summary>
		/// Frame that holds either the preview grid (height dimAnteprimaHeight) or the web view
		/// (90% of the body height).
		/// </summary>
		public LinearLayout linemyframe;
		private LinearLayout line_immagine;
		private LinearLayout line_testo;
		private TextView lblimmagine;
		private TextView lbltesto;

		/// <summary>
		/// Preview copy of the shared grid; every edit on this screen lands here until the done
		/// line copies it back.
		/// </summary>
		public GrigliaView Igrid;

		/// <summary>
		/// Mirrors the stretch checkbox; the CheckedChange handler flips it instead of reading
		/// Checked, so any code that changes the box must leave this flag consistent.
		/// </summary>
		bool riempi;
		bool keepProp;
		CheckBox estendi;
		CheckBox mantieniProporzioni;
		/// <summary>
		/// Colour picked in ShowColore; it is this field, not Igrid.backColor1, that the done line
		/// writes back.
		/// </summary>
		Color backColor;

		/// <summary>
		/// Empty intent returned with Result.Ok; the caller gets the new values from the shared
		/// grid, not from extras.
		/// </summary>
		Android.Content.Intent returnPath;
		LinearLayout preview;
		LinearLayout lineLblAnteprima;
		TextView anteprima;
		LinearLayout otherOptions;
		/// <summary>
		/// 60% of the body height, the height the preview frame is reset to whenever the grid is
		/// shown again.
		/// </summary>
		public int dimAnteprimaHeight = 0;

		ImageUtils imageUtils= new ImageUtils();

		/// <summary>
		/// Gives the base activity and helpers access to the preview caption label.
		/// </summary>
		public override TextView Anteprima()
		{
			return anteprima;
		}

		/// <summary>
		/// Back opens a confirmation alert and returns false; only an Ok answer closes through
		/// DActivityManager.close(). Every other key returns true.
		/// </summary>
		public override bool OnKeyUp(Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back)
			{
				DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true, (res) =>
				{
					if (res == Result.Ok)
						DActivityManager.close();
				}, this);
				return false;
			}
			else
				return true;
		}

		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.SfondoGrigliaLayout);

			var header = FindViewById<RelativeLayout>(Resource.Id.head);
			var body = FindViewById<LinearLayout>(Resource.Id.line_body);

			var logo = FindViewById<LinearLayout>(Resource.Id.line_logo);
			var fattoLine = FindViewById<LinearLayout>(Resource.Id.line_fatto);
			var chiudiLine = FindViewById<LinearLayout>(Resource.Id.line_chiudi);
			line_immagine = FindViewById<LinearLayout>(Resource.Id.line_immagine);
			line_testo = FindViewById<LinearLayout>(Resource.Id.line_testo);
			lblimmagine = FindViewById<TextView>(Resource.Id.lblimmagine);
			lbltesto = FindViewById<TextView>(Resource.Id.lbltesto);
			anteprima = FindViewById<TextView>(Resource.Id.lblanteprima);
			otherOptions = FindViewById<LinearLayout>(Resource.Id.lineopzioni);

			var fatto = FindViewById<TextView>(Resource.Id.lblfatto);
			var chiudi = FindViewById<TextView>(Resource.Id.lblchiudi);
			var imgFoto = FindViewById<ImageView>(Resource.Id.imgimmagine);
			var imgTesto = FindViewById<ImageView>(Resource.Id.imgtesto);
			var imgFatto = FindViewById<ImageView>(Resource.Id.imgfatto);
			var imgChiudi = FindViewById<ImageView>(Resource.Id.imgchiudi);

			// Header takes 12% and body 88% of screen height; on an 800 px screen that is 96 and
			// 704 px (fractions truncate).
			header.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
			header.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);

			body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
			body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;

			lineLblAnteprima = FindViewById<LinearLayout>(Resource.Id.line_lblanteprima);
			// Caption row gets 5% of the body, e.g. 35 px of 704.
			lineLblAnteprima.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.05);

			// Header icons are half the header height, e.g. 48 px of 96.
			imgFoto.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
			imgTesto.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
			imgFatto.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
			imgChiudi.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);

			// Each header button is 1/16 of the screen width, e.g. 80 px of 1280.
			line_immagine.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			line_testo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			fattoLine.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			chiudiLine.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);

			line_testo.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			line_immagine.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			fattoLine.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			chiudiLine.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;

			logo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);
			
			// Back/reload controls stay hidden until the web view is shown.
			line_immagine.Visibility = ViewStates.Gone;
			lblimmagine.Visibility = ViewStates.Gone;
			line_testo.Visibility = ViewStates.Gone;
			lbltesto.Visibility = ViewStates.Gone;

			var buttons = FindViewById<LinearLayout>(Resource.Id.buttons);
			var line1 = FindViewById<LinearLayout>(Resource.Id.line_btn1);
			var line2 = FindViewById<LinearLayout>(Resource.Id.line_btn2);
			TextView lblBtn1 = FindViewById<TextView>(Resource.Id.generale);
			TextView lblBtn2 = FindViewById<TextView>(Resource.Id.menustrutt);
			DialogUtils.InitializeHeadFont(lblBtn1, DialogUtils.dm.WidthPixels);
			DialogUtils.InitializeHeadFont(lblBtn2, DialogUtils.dm.WidthPixels);
			lblBtn1.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
			lblBtn1.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.6);
			DialogUtils.initializeLabel(lblBtn1, line1);
			lblBtn2.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
			lblBtn2.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.6);
			DialogUtils.initializeLabel(lblBtn2, line2);
			line1.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.22);
			line2.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.22);
			// Each button column is half the body minus 20 px, e.g. 704 * 0.5 - 20 = 332.
			line1.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.5) - 20;
			line2.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.5) - 20;
			Button btnLocal = FindViewById<Button>(Resource.Id.btnLocale);
			Button btnWeb = FindViewById<Button>(Resource.Id.btnWeb);
			Button btnFoto = FindViewById<Button>(Resource.Id.btnFoto);
			Button btnPaint = FindViewById<Button>(Resource.Id.btnPaint);
			Button btnSave = FindViewById<Button>(Resource.Id.btnSave);
			Button btnRipulisci = FindViewById<Button>(Resource.Id.btnRipulisci);

			TextView lblColor = this.FindViewById<TextView>(Resource.Id.lblColore1);
			LinearLayout lineColor = this.FindViewById<LinearLayout>(Resource.Id.line_cattuale1);
			// Square colour swatch whose side is 12.5% of the body height, e.g. 88 px of 704.
			lineColor.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.125);
			lineColor.LayoutParameters.Width = (int)(body.LayoutParameters.Height * 0.125);

			backColor = Base.GrigliaUtils.grigliaViewAttuale.backColor1;
			lineColor.SetBackgroundColor(backColor);
			lineColor.Click += delegate
			{
				ShowColore(Igrid, lineColor);
			};

			buttons.LayoutParameters.Height = body.LayoutParameters.Height;
			buttons.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.25);


			preview = FindViewById<LinearLayout>(Resource.Id.anteprima);
			// Preview gets the width the button column leaves, minus a 20 px margin: 1280 - 320 -
			// 20 = 940.
			preview.LayoutParameters.Width = body.LayoutParameters.Width - buttons.LayoutParameters.Width - 20;
			preview.LayoutParameters.Height = body.LayoutParameters.Height;

			DialogUtils.initializeButtonFont(btnLocal, DialogUtils.dm.WidthPixels);
			DialogUtils.initializeButtonFont(btnWeb, DialogUtils.dm.WidthPixels);
			DialogUtils.initializeButtonFont(btnFoto, DialogUtils.dm.WidthPixels);
			DialogUtils.initializeButtonFont(btnPaint, DialogUtils.dm.WidthPixels);
			DialogUtils.initializeButtonFont(btnSave, DialogUtils.dm.WidthPixels);
			DialogUtils.initializeButtonFont(btnRipulisci, DialogUtils.dm.WidthPixels);

			DialogUtils.InitializeHeadFont(chiudi, DialogUtils.dm.WidthPixels);
			DialogUtils.InitializeHeadFont(fatto, DialogUtils.dm.WidthPixels);
			DialogUtils.InitializeHeadFont(lblimmagine, DialogUtils.dm.WidthPixels);
			DialogUtils.InitializeHeadFont(lbltesto, DialogUtils.dm.WidthPixels);
			// Caption font is sized as if the screen were 1.5 times as wide.
			DialogUtils.InitializeHeadFont(anteprima, 3 * DialogUtils.dm.WidthPixels / 2);
			DialogUtils.InitializeHeadFont(lblColor, DialogUtils.dm.WidthPixels);

			linemyframe = FindViewById<LinearLayout>(Resource.Id.linemyframe);

			Igrid = new GrigliaView(this);
			// Provisional size; it is replaced at the 16:10 sizing below once the frame height is
			// known.
			Igrid.LayoutParameters = new RelativeLayout.LayoutParams(Base.GrigliaUtils.grigliaViewAttuale.LayoutParameters.Width, Base.GrigliaUtils.grigliaViewAttuale.LayoutParameters.Height);
			Igrid.anteprima = true;

			Igrid.sfondoPath = Base.GrigliaUtils.grigliaViewAttuale.sfondoPath;
			Igrid.estendi = Base.GrigliaUtils.grigliaViewAttuale.estendi;
			Igrid.mantieniProporzioni = Base.GrigliaUtils.grigliaViewAttuale.mantieniProporzioni;
			Igrid.backColor1 = Base.GrigliaUtils.grigliaViewAttuale.backColor1;

			if (Base.GrigliaUtils.grigliaViewAttuale.sfondoPath != null)
				Igrid.sfondoPath = Base.GrigliaUtils.grigliaViewAttuale.sfondoPath;

			riempi = false;
			estendi =FindViewById<CheckBox>(Resource.Id.estendi);
			mantieniProporzioni = FindViewById<CheckBox>(Resource.Id.mantieniProporzioni);
			// The initial Checked values are set before the CheckedChange handlers are attached,
			// so they don't toggle riempi or keepProp a second time.
			if (Igrid.estendi)
			{
				estendi.Checked = true;
				riempi = true;
			}
			else
			{
				mantieniProporzioni.Visibility = ViewStates.Gone;
			}
			if (Igrid.mantieniProporzioni)
			{
				mantieniProporzioni.Checked = true;
				keepProp = true;
			}

			// The keep-proportions box is only visible while stretching is on; each toggle pushes
			// the flag to the preview and redraws it.
			estendi.CheckedChange += (a, b) =>
			{
				if (riempi)
				{
					riempi = false;
					mantieniProporzioni.Visibility = ViewStates.Gone;
				}
				else
				{
					riempi = true;
					mantieniProporzioni.Visibility = ViewStates.Visible;
				}
				Igrid.estendi = riempi;
				Igrid.Invalidate();
			};
			mantieniProporzioni.CheckedChange += (a, b) =>
			{
				if (keepProp)
				{
					keepProp = false;
				}
				else
				{
					keepProp = true;
				}
				Igrid.mantieniProporzioni = keepProp;
				Igrid.Invalidate();
			};
			Igrid.SetBackgroundResource(Resource.Drawable.logo_dialog_trasparente);
			LinearLayout lineOptions = FindViewById<LinearLayout>(Resource.Id.lineopzionisfondo);
			lineOptions.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.3);

			// Preview frame is 60% of the body, e.g. 704 * 0.6 = 422 px.
			dimAnteprimaHeight = (int)(body.LayoutParameters.Height * 0.6);

			linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
			linemyframe.LayoutParameters.Width = body.LayoutParameters.Width - buttons.LayoutParameters.Width - 20;
			lineOptions.LayoutParameters.Width = (int)(linemyframe.LayoutParameters.Width * 0.95);


			// Grid is given a 16:10 shape from the frame height, e.g. 422 * 16 / 10 = 675 px wide.
			Igrid.LayoutParameters = new RelativeLayout.LayoutParams(linemyframe.LayoutParameters.Height * 16 / 10, linemyframe.LayoutParameters.Height);
			linemyframe.AddView(Igrid);
			Igrid.Invalidate();

			// Puts the grid back in the preview, then offers a source list whose entries depend on
			// whether the PACS folder has subfolders; OnClick maps the chosen index.
			btnLocal.Click += delegate
			{
				linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
				linemyframe.RemoveAllViews();
				RestorePreviewInterface();
				Igrid.refresh(true);
				RestorePreviewInterface();
				// Italian locales use PACS-It, all others PACS-En; Mkdirs makes sure the folder
				// exists before Directory.GetDirectories reads it, which would otherwise throw.
				Java.IO.File folder = new Java.IO.File(GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-It");
				if (Locale.Default.Language != "it")
					folder = new Java.IO.File(GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-En");

				folder.Mkdirs();

				if (Directory.GetDirectories(folder.Path).Length == 0)
				{
					AlertDialog.Builder choice = new AlertDialog.Builder(this);
					choice.SetItems(new string[] { Resources.GetString(Resource.String.vDialogSearchChoose), Resources.GetString(Resource.String.vLocalChoose) }, this);
					choice.SetTitle(Resource.String.vChooseImageTitle);
					choice.Show();
				}
				else
				{
					AlertDialog.Builder choice = new AlertDialog.Builder(this);
					choice.SetItems(new string[] { "PACS", Resources.GetString(Resource.String.vDialogSearchChoose), Resources.GetString(Resource.String.vLocalChoose) }, this);
					choice.SetTitle(Resource.String.vChooseImageTitle);
					choice.Show();
				}

			};

			// Replaces the preview with a web image search page at 90% of the body height and
			// shows the back and reload header controls.
			btnWeb.Click += delegate
			{
				RestorePreviewInterface();
				anteprima.Text = Resources.GetString(Resource.String.btnWebSource);
				linemyframe.RemoveAllViews();
				linemyframe.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.9);
				var url = "http://www.bing.com/images";

				line_immagine.Visibility = ViewStates.Visible;
				line_testo.Visibility = ViewStates.Visible;
				lbltesto.Visibility = ViewStates.Visible;

				var webView = new Android.Webkit.WebView(this);
				webView.Settings.JavaScriptEnabled = true;
				webView.Settings.SetSupportZoom(false);
				webView.Settings.BuiltInZoomControls = false;
				webView.Settings.LoadWithOverviewMode = true;
				webView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
				webView.ScrollbarFadingEnabled = true;
				webView.VerticalScrollBarEnabled = true;
				webView.HorizontalScrollBarEnabled = true;
				linemyframe.AddView(webView, new ViewGroup.LayoutParams(-1, -1));

				webView.LoadUrl(url);
				// Touches go through OnTouch to imageUtils.WebViewTouch.
				webView.SetOnTouchListener(this);
				webView.Settings.UserAgentString = "Mozilla/5.0 (X11; U; Linux i686; en-US; rv:1.9.0.4) Gecko/20100101 Firefox/4.0";
				webView.SetWebViewClient(new ImageUtils.SearchWebClient(this));
				webView.SetWebChromeClient(new ImageUtils.SearchWebChromeClient(this));

				// Back steps the web view's history; the text control reloads the start page.
				line_immagine.Click += delegate
				{
					webView.GoBack();
				};
				line_testo.Click += delegate
				{
					webView.LoadUrl(url); 
				};
			};

			// The camera button gets a handler only when an app able to take pictures exists;
			// otherwise pressing it does nothing.
			if (imageUtils.IsThereAnAppToTakePictures(this))
			{
				btnFoto.Click += delegate
				{
					linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
					line_immagine.Visibility = ViewStates.Gone;
					lblimmagine.Visibility = ViewStates.Gone;
					line_testo.Visibility = ViewStates.Gone;
					lbltesto.Visibility = ViewStates.Gone;
					imageUtils.TakeAPicture(this);
				};
			}
			// Sends the stretch flag, type 0, current path, preview pixel size and colour as ARGB
			// to the paint screen; the answer returns in OnActivityResult under
			// ImageUtils.PaintId.
			btnPaint.Click += delegate
			{
				RestorePreviewInterface();
				Igrid.refresh(true);
				anteprima.Text = Resources.GetString(Resource.String.vBgPreview);
				Intent intent = new Intent(this, typeof(PaintActivity));
				intent.PutExtra("estesa", riempi);
				intent.PutExtra("Tipo", 0);
				intent.PutExtra("SPath", Igrid.sfondoPath);
				// Width and Height are the laid-out sizes, so they are 0 if the grid has not been
				// measured yet.
				intent.PutExtra("sfondox", Igrid.Width);
				intent.PutExtra("sfondoy", Igrid.Height);
				intent.PutExtra("backcolor", Igrid.backColor1.ToArgb());
				StartActivityForResult(intent, ImageUtils.PaintId);
			};

			// Saving needs a non-empty path; otherwise only an alert is shown.
			btnSave.Click += delegate
			{
				if (Igrid.sfondoPath != null && Igrid.sfondoPath != "")
					ShowSalva();
				else
					DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertCantSaveTitle), Resources.GetString(Resource.String.alertMsgNoImageToSave), false, (res) =>
					{
						return;
					}, this);
			};
			btnRipulisci.Click += delegate
			{
				// Clears with an empty string, which the done line copies back as is.
				Igrid.sfondoPath = "";
				linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
				linemyframe.RemoveAllViews();
				RestorePreviewInterface();
				Igrid.refresh(true);
			};

			// The history entry is built from the shared grid before it is overwritten, so it
			// holds the previous state.
			fattoLine.Click += delegate
			{
				//mandare indietro il path dello sfondo
				OperationController.AddOperationOnHistory(OperationType.ModBackground, Base.GrigliaUtils.grigliaViewAttuale.sfondoPath, new object[] { Base.GrigliaUtils.grigliaViewAttuale.estendi, Base.GrigliaUtils.grigliaViewAttuale.estendi, Base.GrigliaUtils.grigliaViewAttuale.backColor1.ToArgb() });

				if (Igrid.sfondoPath != null)
				{
					Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = Igrid.sfondoPath;
				}

				else
					Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = "";
				//metti estesa dentro alla view principale
				Base.GrigliaUtils.grigliaViewAttuale.estendi = Igrid.estendi;
				// Both backColor and Igrid.backColor1 are set together in ShowColore, so either
				// gives the chosen colour.
				Base.GrigliaUtils.grigliaViewAttuale.backColor1 = backColor;
				Base.GrigliaUtils.grigliaViewAttuale.mantieniProporzioni = Igrid.mantieniProporzioni;
				returnPath = new Intent();
				SetResult(Result.Ok, returnPath);
				this.Finish();
			};

			// Finishes without SetResult, so the caller sees Android's default canceled result and
			// the shared grid is untouched.
			chiudiLine.Click += delegate
			{
				this.Finish();
			};
		}
		/// <summary>
		/// Frees the bitmaps cached by both browsers, hides the web controls and rebuilds the
		/// preview as caption, grid frame and options. Handle != IntPtr.Zero skips caches whose
		/// Java object is already gone. Each RemoveAllViews runs before the matching AddView
		/// because Android refuses a child that still has a parent.
		/// </summary>
		protected void RestorePreviewInterface()
		{
			if (PacsNavigation.PACSCache != null && PacsNavigation.PACSCache.Handle != IntPtr.Zero &&
				PacsNavigation.pacsAdapter != null && PacsNavigation.pacsAdapter.PacsNames != null)
				PacsNavigation.PACSCache.BitmapEvictAll(PacsNavigation.pacsAdapter.PacsNames);

			if (LocalImageNavigation.ImageCache != null && LocalImageNavigation.ImageCache.Handle != IntPtr.Zero &&
				LocalImageNavigation.localImageAdapter != null && LocalImageNavigation.localImageAdapter.FileNames != null)
				LocalImageNavigation.ImageCache.BitmapEvictAll(LocalImageNavigation.localImageAdapter.FileNames);

			line_immagine.Visibility = ViewStates.Gone;
			lblimmagine.Visibility = ViewStates.Gone;
			line_testo.Visibility = ViewStates.Gone;
			lbltesto.Visibility = ViewStates.Gone;

			linemyframe.RemoveAllViews();
			linemyframe.AddView(Igrid);
			preview.RemoveAllViews();
			preview.AddView(lineLblAnteprima);
			preview.AddView(linemyframe);
			preview.AddView(otherOptions);
		}

		/// <summary>
		/// Swaps the preview for the PACS browser; the callback gets the chosen file, or an empty
		/// name, in which case only the preview is restored.
		/// </summary>
		public void ByPACSClick()
		{

			preview.RemoveAllViews();
			var dir = GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-It/";
			if (Locale.Default.Language != "it")
				dir = GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-En/";
			navigator = new PacsNavigation(this, dir, preview, (fileName) =>
			{
				if (fileName != "")
				{
					Java.IO.File folder = new Java.IO.File(Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/");
					folder.Mkdirs();
					// The copy gets a unique name such as sfondo<guid>.png, with the extension
					// taken from the chosen file.
					Java.IO.File tmp = new Java.IO.File(String.Format(Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/sfondo{0}." + DialogUtils.GetEstensione(fileName), Guid.NewGuid()));
					System.IO.File.Copy(fileName, tmp.Path);
					Igrid.sfondoPath = fileName;
				}

				RestorePreviewInterface();
			});
			preview.AddView(navigator.pacsLine);
		}
		/// <summary>
		/// Same flow as ByPACSClick, but browsing from the external storage root.
		/// </summary>
		public void ByDialogSearchClick()
		{
			preview.RemoveAllViews();
			 var dir = Android.OS.Environment.ExternalStorageDirectory.Path;
			localImageNavigator = new LocalImageNavigation(this, dir, preview, (fileName) =>
			{
				if (fileName != "")
				{
					Java.IO.File folder = new Java.IO.File(Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/");
					folder.Mkdirs();
					Java.IO.File tmp = new Java.IO.File(String.Format(Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/sfondo{0}." + DialogUtils.GetEstensione(fileName), Guid.NewGuid()));
					System.IO.File.Copy(fileName, tmp.Path);
					Igrid.sfondoPath = fileName;
				}

				RestorePreviewInterface();
			});
			preview.AddView(localImageNavigator.imageLine);
		}
		/// <summary>
		/// Puts the grid back in the frame and hands off to imageUtils.FilesOnClick; the chosen
		/// file comes back through OnActivityResult.
		/// </summary>
		public void ByAndroidSearchClick()
		{
			anteprima.Text = Resources.GetString(Resource.String.vCellPreview);
			linemyframe.RemoveAllViews();
			linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
			linemyframe.AddView(Igrid);
			imageUtils.FilesOnClick(this);
		}

		/// <summary>
		/// The meaning of an index depends on which list was shown, so the PACS check is repeated.
		/// With subfolders the list is PACS, search, local (0, 1, 2); without them it is search,
		/// local, so 0 opens the browser and 1 the system picker.
		/// </summary>
		public void OnClick(IDialogInterface dialog, int which)
		{
			Java.IO.File folder = new Java.IO.File(GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-It");
			if (Locale.Default.Language != "it")
				folder = new Java.IO.File(GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-En");
			folder.Mkdirs();
			switch (which)
			{
				case 0:
					if (Directory.GetDirectories(folder.Path).Length == 0)
					{
						ByDialogSearchClick();
					}
					else
					{
						ByPACSClick();
					}
					break;
				case 1:
					if (Directory.GetDirectories(folder.Path).Length == 0)
					{
						ByAndroidSearchClick();
					}
					else
					{
						ByDialogSearchClick();
					}
					break;
				case 2:
					ByAndroidSearchClick();
					break;
			}
		}

		/// <summary>
		/// Hands the url with this activity to ImageUtils.DownloadTask.
		/// </summary>
		public override void WebSearchClick(String url)
		{

			new ImageUtils.DownloadTask(url, this);
		}

		/// <summary>
		/// Opens the colour popup at the current colour; a pick updates the field, the preview grid
		/// and the swatch, then redraws the grid.
		/// </summary>
		public void ShowColore(GrigliaView gv, LinearLayout lineColor)
		{
			new ColorPopup(this, backColor, (colore) =>
			{
				backColor = colore;
				gv.backColor1 = colore;
				lineColor.SetBackgroundColor(colore);
				gv.Invalidate();
			}, true).Show();
		}

		/// <summary>
		/// Per Android's touch contract, returning true consumes the event on the web view.
		/// </summary>
		public bool OnTouch(View v, MotionEvent e)
		{
			return imageUtils.WebViewTouch(this,v, e);
		}


		/// <summary>
		/// Opens a folder chooser that starts in the public DCIM directory, to save the current
		/// background image.
		/// </summary>
		public void ShowSalva()
		{
			new SaveImageExplorerPopup(this,
					Resources.GetString(Resource.String.popupTitleFolderToSaveImageChoice),
					Resources.GetString(Resource.String.popupBtnSaveHere),
					Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).Path,
					Igrid.sfondoPath).Show();
		}

		/// <summary>
		/// imageUtils resolves the path for any request code; an empty path means nothing to apply.
		/// primoDisegno is set with every new path.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			var path = imageUtils.GetPathFromActivityResult(this, requestCode, resultCode, data);
			if (path != "")
            {
				Igrid.sfondoPath = path;
				Igrid.primoDisegno = true;
				if (requestCode == ImageUtils.PaintId)
				{
					if (resultCode == Result.Ok && data != null)
					{
						var estesa = data.GetBooleanExtra("Estesa", false);
						var PathImg = data.GetStringExtra("PathImg");
						// Setting Checked may fire the CheckedChange handler and flip riempi, so
						// the two assignments after it fix the final value to estesa.
						estendi.Checked = estesa;
						Igrid.estendi = estesa;
						riempi = estesa;
					}
				}
				RestorePreviewInterface();
			}
		}

		/// <summary>
		/// Applies a downloaded image and shrinks the frame back from the web view's 90% to the
		/// preview height.
		/// </summary>
		public override void WebSearchComplete(string pathResult)
		{
			Igrid.sfondoPath = pathResult;
			anteprima.SetText(Resource.String.anteprima);
			Igrid.primoDisegno = true;
			RestorePreviewInterface();
			linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
		}
	}
}
