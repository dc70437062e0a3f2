/*
 * Builds the grid-editing screen when the activity starts. It reads the launch extras, inflates
 * the layout, and sizes the header, body, toolbar, side button column and clipboard strip as
 * fractions of the screen metrics. It then inserts a GrigliaView into the content area, keeping
 * the proportion of colonneIniziali to righeIniziali. It publishes this activity and its views
 * through static GrigliaUtils fields, and resets that shared editing state and builds a fresh Grid
 * only for a new grid without saved state. It finishes by wiring click and touch handlers, and
 * queues dopoLayoutCreaCella to run after OnCreate returns.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Util;
using Android.Views.InputMethods;
using System.Collections.Generic;
using Java.IO;
using Android.Graphics;
using Base;
using LicenseVerificationLibrary;

using Console = System.Diagnostics.Debug;

namespace DialogoBuilderLib
{
	//crea una griglia iniziale
    //[Activity(Label = "Dialogo AAC", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
    public partial class GrigliaActivity : IGrigliaActivity, View.IOnTouchListener, ILicenseCheckerCallback
	{
		/// <summary>
		/// The order of steps matters here: screen metrics must be read before any size is derived,
		/// and the layout must be inflated before any FindViewById call.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// Create your application here
			WindowManager.DefaultDisplay.GetMetrics(DialogUtils.dm);
			DActivityManager.addActivity(this);
			// Missing extras fall back to 0 for Padre and Mode and false for ByUserSide; padre and
			// mode are captured by the closures at the end and by the posted dopoLayoutCreaCella
			// call.
			nome = Intent.GetStringExtra("NomeGriglia");
			nomeStruttura = Intent.GetStringExtra("NomeStruttura");
			int padre = Intent.GetIntExtra("Padre", 0);
			int mode = Intent.GetIntExtra("Mode", 0);
			bool byUserSide = Intent.GetBooleanExtra("ByUserSide", false);
			// Sets parent once through the unqualified name and once through Base.GrigliaUtils, so
			// both references hold this activity whichever class the unqualified name binds to.
			GrigliaUtils.parent = this;
			Base.GrigliaUtils.parent = this;
			// If inflating throws for any reason, a full collection is forced and inflation is
			// retried once; a second failure propagates out of OnCreate.
			try
			{
				SetContentView(Resource.Layout.GrigliaLayout);
			}
			catch
			{
				System.GC.Collect();
				SetContentView(Resource.Layout.GrigliaLayout);
			}

			LinearLayout lil = FindViewById<LinearLayout>(Resource.Id.lil);
			head = FindViewById<RelativeLayout>(Resource.Id.head);
			LinearLayout body = FindViewById<LinearLayout>(Resource.Id.body);
			LinearLayout lineLogo = FindViewById<LinearLayout>(Resource.Id.line_logo);
			LinearLayout lineImmagine = FindViewById<LinearLayout>(Resource.Id.line_immagine);
			LinearLayout lineTesto = FindViewById<LinearLayout>(Resource.Id.line_testo);
			copia = FindViewById<LinearLayout>(Resource.Id.line_copia);
			taglia = FindViewById<LinearLayout>(Resource.Id.line_taglia);
			incollaCella = FindViewById<LinearLayout>(Resource.Id.line_incollaCella);
			incollaContenuti = FindViewById<LinearLayout>(Resource.Id.line_incollaContenuti);
			line_reset = FindViewById<LinearLayout>(Resource.Id.line_reset);
			line_rinomina = FindViewById<LinearLayout>(Resource.Id.line_nome);
			line_salva = FindViewById<LinearLayout>(Resource.Id.line_fatto);
			line_indietro = FindViewById<LinearLayout>(Resource.Id.line_indietro);
			line_chiudi = FindViewById<LinearLayout>(Resource.Id.line_chiudi);
			RelativeLayout content = FindViewById<RelativeLayout>(Resource.Id.content);
			LinearLayout cellMenuItem = FindViewById<LinearLayout>(Resource.Id.cellmenu_item);
			lineSelMultipla = FindViewById<LinearLayout>(Resource.Id.lineSelMultipla);
			ImageView imgmultipla = FindViewById<ImageView>(Resource.Id.imgmultipla);
			TextView lblmultipla = FindViewById<TextView>(Resource.Id.lblmultipla);
			lineSelTutto = FindViewById<LinearLayout>(Resource.Id.lineSelTutto);
			imgtutto = FindViewById<ImageView>(Resource.Id.imgtutto);
			lbltutto = FindViewById<TextView>(Resource.Id.lbltutto);
			Base.GrigliaUtils.top = FindViewById<ImageView>(Resource.Id.top);
			Base.GrigliaUtils.down = FindViewById<ImageView>(Resource.Id.down);
			Base.GrigliaUtils.right = FindViewById<ImageView>(Resource.Id.right);
			Base.GrigliaUtils.left = FindViewById<ImageView>(Resource.Id.left);
			RelativeLayout lineTop = FindViewById<RelativeLayout>(Resource.Id.lineTop);
			RelativeLayout lineBottom = FindViewById<RelativeLayout>(Resource.Id.lineBottom);
			RelativeLayout lineLeft = FindViewById<RelativeLayout>(Resource.Id.lineLeft);
			RelativeLayout lineRight = FindViewById<RelativeLayout>(Resource.Id.lineRight);
			// Each arrow gets the same negative id as the border strip that holds it (-10 top, -11
			// bottom, -12 left, -13 right), so the Id alone does not tell an arrow from its strip.
			Base.GrigliaUtils.top.Id = -10;
			Base.GrigliaUtils.down.Id = -11;
			Base.GrigliaUtils.left.Id = -12;
			Base.GrigliaUtils.right.Id = -13;
			lineTop.Id = -10;
			lineBottom.Id = -11;
			lineLeft.Id = -12;
			lineRight.Id = -13;
			// Only the four border strips get this activity as touch listener; the arrow images
			// inside them get none here.
			lineTop.SetOnTouchListener(this);
			lineBottom.SetOnTouchListener(this);
			lineLeft.SetOnTouchListener(this);
			lineRight.SetOnTouchListener(this);
			LinearLayout lineRowColLeft = FindViewById<LinearLayout>(Resource.Id.line_rowcolleft);
			line_righe_colonne = FindViewById<LinearLayout>(Resource.Id.line_righe_colonne);
			LinearLayout lineRowColCenter = FindViewById<LinearLayout>(Resource.Id.line_rowcolcenter);
			LinearLayout lineRowColRight = FindViewById<LinearLayout>(Resource.Id.line_rowcolright);
			TextView lblImmagine = FindViewById<TextView>(Resource.Id.lblimmagine);
			TextView lblTesto = FindViewById<TextView>(Resource.Id.lbltesto);
			TextView lblTaglia = FindViewById<TextView>(Resource.Id.lbltaglia);
			TextView lblCopia = FindViewById<TextView>(Resource.Id.lblcopia);
			TextView lblIncollaCella = FindViewById<TextView>(Resource.Id.lblincollaCella);
			TextView lblIncollaContenuti = FindViewById<TextView>(Resource.Id.lblincollaContenuti);
			TextView lblAppunti = FindViewById<TextView>(Resource.Id.lblappunti);
			celleAppunti = FindViewById<HorizontalScrollView>(Resource.Id.celleAppunti);
			contAppunti = FindViewById<RelativeLayout>(Resource.Id.contAppunti);
			lblreset = FindViewById<TextView>(Resource.Id.lblreset);
			TextView lblNome = FindViewById<TextView>(Resource.Id.lblnome);
			TextView lblFatto = FindViewById<TextView>(Resource.Id.lblfatto);
			TextView lblIndietro = FindViewById<TextView>(Resource.Id.lblindietro);
			TextView lblChiudi = FindViewById<TextView>(Resource.Id.lblchiudi);
			colonne = FindViewById<TextView>(Resource.Id.colonne);
			righe = FindViewById<TextView>(Resource.Id.righe);
			backAppunti = FindViewById<Button>(Resource.Id.backAppunti);
			fwAppunti = FindViewById<Button>(Resource.Id.fwAppunti);

			// Label fonts are scaled from the full screen width through helpers defined elsewhere
			// in the class.
			initializeHeadFont(lblImmagine, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblTesto, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblTaglia, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblCopia, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblIncollaCella, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblIncollaContenuti, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblChiudi, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblNome, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblFatto, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblIndietro, DialogUtils.dm.WidthPixels);
			initializeHeadFont(lblreset, DialogUtils.dm.WidthPixels);
			initializeTextSize(colonne, DialogUtils.dm.WidthPixels);
			initializeTextSize(righe, DialogUtils.dm.WidthPixels);
			initializeTextSize(lblAppunti, DialogUtils.dm.WidthPixels);

			// Header and body split the height 12% / 88%; each toolbar slot is 1/16 of the width,
			// 120 px on a 1920-wide screen.
			head.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
			head.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);
			body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
			body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
			lineImmagine.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			lineTesto.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			taglia.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			copia.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			line_rinomina.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			line_salva.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			line_indietro.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			line_chiudi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
			lineImmagine.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			lineTesto.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			taglia.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			copia.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			// The paste-cell, paste-contents and reset slots get only a wrap-content height; their
			// width is left as the layout file defines it.
			incollaCella.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			incollaContenuti.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			line_rinomina.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			line_reset.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			line_salva.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			line_indietro.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
			line_chiudi.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;

			ImageView imgImmagine = FindViewById<ImageView>(Resource.Id.imgimmagine);
			ImageView imgTesto = FindViewById<ImageView>(Resource.Id.imgtesto);
			ImageView imgCopia = FindViewById<ImageView>(Resource.Id.imgcopia);
			ImageView imgTaglia = FindViewById<ImageView>(Resource.Id.imgtaglia);
			ImageView imgIncollaCella = FindViewById<ImageView>(Resource.Id.imgincollaCella);
			ImageView imgIncollaContenuti = FindViewById<ImageView>(Resource.Id.imgincollaContenuti);
			ImageView imgReset = FindViewById<ImageView>(Resource.Id.imgreset);
			ImageView imgNome = FindViewById<ImageView>(Resource.Id.imgnome);
			ImageView imgFatto = FindViewById<ImageView>(Resource.Id.imgfatto);
			ImageView imgIndietro = FindViewById<ImageView>(Resource.Id.imgindietro);
			ImageView imgChiudi = FindViewById<ImageView>(Resource.Id.imgchiudi);
			// Toolbar icons take half the header height, 64 px for a 129 px header.
			imgImmagine.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgTesto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgCopia.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgTaglia.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgIncollaCella.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgIncollaContenuti.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgNome.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgReset.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgFatto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgIndietro.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
			imgChiudi.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);

			lineLogo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);
			content.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.75);
			content.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.75) - 40;
			cellMenuItem.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.2) - righeIniziali;
			lineSelMultipla.LayoutParameters.Width = cellMenuItem.LayoutParameters.Height;
			lineSelMultipla.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			initializeHeadFont(lblmultipla, (int)(DialogUtils.dm.WidthPixels * 0.8));
			imgmultipla.LayoutParameters.Height = (int)(lineSelMultipla.LayoutParameters.Height * 0.73);
			lineSelTutto.LayoutParameters.Width = cellMenuItem.LayoutParameters.Height;
			lineSelTutto.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			initializeHeadFont(lbltutto, (int)(DialogUtils.dm.WidthPixels * 0.8));
			imgtutto.LayoutParameters.Height = (int)(lineSelTutto.LayoutParameters.Height * 0.73);
			lineSelMultipla.Click += (sender, args) => selezioneMultipla_Click(imgmultipla, lblmultipla);
			lineSelTutto.Click += (sender, args) => selezionaTutto_Click(imgmultipla, lblmultipla);

			line_btn = FindViewById<LinearLayout>(Resource.Id.buttons);
			line_btn.LayoutParameters.Height = body.LayoutParameters.Height - righeIniziali;
			line_btn.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.25) - righeIniziali;
			offsetx = (int)(DialogUtils.dm.WidthPixels * 0.25);
			offsety = (int)(DialogUtils.dm.HeightPixels * 0.12);
			lil.LayoutParameters.Height = body.LayoutParameters.Height;
			lil.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.75);
			// Final menu-row height, 16% of the body (152 px for a 950 px body); the preset grid
			// buttons below are 80% of it, 121 px.
			cellMenuItem.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.16);

			colp = FindViewById<Button>(Resource.Id.colp);
			colm = FindViewById<Button>(Resource.Id.colm);
			rowp = FindViewById<Button>(Resource.Id.rowp);
			rowm = FindViewById<Button>(Resource.Id.rowm);
			creaCella = FindViewById<Button>(Resource.Id.creaCella);
			creaCellaAut = FindViewById<Button>(Resource.Id.creaCellaAut);
			caricaSfondo = FindViewById<Button>(Resource.Id.caricaSfondo);
			appunti = FindViewById<LinearLayout>(Resource.Id.line_appunti);
			comandi = FindViewById<Button>(Resource.Id.comandiGriglia);

			// Content height is 83% of the body minus 4 (950 * 0.83 = 788, then 784). The width
			// follows the column-to-row proportion, multiplying before the integer division so
			// precision is not lost early.
			content.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.83) - 4;
			content.LayoutParameters.Width = content.LayoutParameters.Height * colonneIniziali / righeIniziali;
			// When that width would not fit beside the button column, the width is clamped to 95%
			// of the free width and the height is recomputed from it, so the proportion is kept.
			if (content.LayoutParameters.Width > DialogUtils.dm.WidthPixels - line_btn.LayoutParameters.Width)
			{
				content.LayoutParameters.Width = (int)((DialogUtils.dm.WidthPixels - line_btn.LayoutParameters.Width) * 0.95);
				content.LayoutParameters.Height = content.LayoutParameters.Width * righeIniziali / colonneIniziali;
			}

			grigliaView = new GrigliaView(this);
			// The grid view is inset from the content by 9% of the content height in width and
			// 8.8% in height. For a 784 px content height, that gives a height of 715 px (784 -
			// 68.99, truncated).
			grigliaView.LayoutParameters = new ViewGroup.LayoutParams(
				(int)(content.LayoutParameters.Width - content.LayoutParameters.Height * 0.09),
				(int)(content.LayoutParameters.Height - content.LayoutParameters.Height * 0.088));
			grigliaView.SetHorizontalGravity(GravityFlags.Center);
			grigliaView.SetVerticalGravity(GravityFlags.Center);
			grigliaView.SetBackgroundResource(Resource.Drawable.logo_dialog_trasparente);
			content.AddView(grigliaView);
			// Float division, so 715 px gives a ratio of 7.15 rather than 7.
			DialogUtils.rapportoDimensioni = grigliaView.LayoutParameters.Height / 100f;
			offsetx += (lil.LayoutParameters.Width - content.LayoutParameters.Width) / 2;
			// Centres the view inside content, shifted one pixel right; the width is then shrunk
			// by one pixel through the same params object, which takes effect at the next layout
			// pass.
			grigliaView.SetX((content.LayoutParameters.Width - grigliaView.LayoutParameters.Width) / 2 + 1);
			grigliaView.SetY((content.LayoutParameters.Height - grigliaView.LayoutParameters.Height) / 2);
			grigliaView.LayoutParameters.Width--;

			// The clipboard strip takes 2.5 standard button heights, and the button column gets
			// the remaining body height.
			appunti.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 2.5);
			line_btn.LayoutParameters.Height = body.LayoutParameters.Height - (int)(DialogUtils.ButtonDimH * 2.5) - righeIniziali;
			// The column is divided into six slots: four buttons take one slot each (minus 4 px),
			// and the rows/columns panel takes two slots.
			creaCella.LayoutParameters.Height = line_btn.LayoutParameters.Height / 6 - 4;
			creaCellaAut.LayoutParameters.Height = line_btn.LayoutParameters.Height / 6 - 4;
			caricaSfondo.LayoutParameters.Height = line_btn.LayoutParameters.Height / 6 - 4;
			comandi.LayoutParameters.Height = line_btn.LayoutParameters.Height / 6 - 4;
			line_righe_colonne.LayoutParameters.Height = creaCella.LayoutParameters.Height * 2 - 4;
			lineRowColCenter.LayoutParameters.Height = line_righe_colonne.LayoutParameters.Height;
			lineRowColLeft.LayoutParameters.Height = line_righe_colonne.LayoutParameters.Height;
			lineRowColRight.LayoutParameters.Height = line_righe_colonne.LayoutParameters.Height;
			colonne.LayoutParameters.Height = creaCella.LayoutParameters.Height;
			righe.LayoutParameters.Height = creaCella.LayoutParameters.Height;
			colp.LayoutParameters.Height = (int)(creaCella.LayoutParameters.Height * 0.9);
			colm.LayoutParameters.Height = (int)(creaCella.LayoutParameters.Height * 0.9);
			rowp.LayoutParameters.Height = (int)(creaCella.LayoutParameters.Height * 0.9);
			rowm.LayoutParameters.Height = (int)(creaCella.LayoutParameters.Height * 0.9);
			// These overwrite the heights set for colonne and righe just above, leaving them at
			// 90% of a slot like the plus/minus buttons.
			colonne.LayoutParameters.Height = (int)(creaCella.LayoutParameters.Height * 0.9);
			righe.LayoutParameters.Height = (int)(creaCella.LayoutParameters.Height * 0.9);
			// All four plus/minus buttons are made square from colp's height.
			colp.LayoutParameters.Width = colp.LayoutParameters.Height;
			colm.LayoutParameters.Width = colp.LayoutParameters.Height;
			rowp.LayoutParameters.Width = colp.LayoutParameters.Height;
			rowm.LayoutParameters.Width = colp.LayoutParameters.Height;
			// Integer division, so a 1920 px width gives 27 px text.
			colp.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 70);
			colm.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 70);
			rowp.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 70);
			rowm.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 70);
			// The side columns fit one square button plus righeIniziali pixels. The centre takes
			// 90% of the column width minus both sides and colonneIniziali pixels.
			lineRowColLeft.LayoutParameters.Width = rowm.LayoutParameters.Height + righeIniziali;
			lineRowColRight.LayoutParameters.Width = rowm.LayoutParameters.Height + righeIniziali;
			lineRowColCenter.LayoutParameters.Width = (int)(line_btn.LayoutParameters.Width * 0.9) - lineRowColLeft.LayoutParameters.Width * 2 - colonneIniziali;
			backAppunti.LayoutParameters.Height = (int)(creaCella.LayoutParameters.Height * 0.9);
			fwAppunti.LayoutParameters.Height = (int)(creaCella.LayoutParameters.Height * 0.9);
			backAppunti.LayoutParameters.Width = backAppunti.LayoutParameters.Height;
			fwAppunti.LayoutParameters.Width = fwAppunti.LayoutParameters.Height;
			backAppunti.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 70);
			fwAppunti.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 70);
			// The clipboard scroller uses the same side-column subtraction, but from 94% of the
			// column width.
			celleAppunti.LayoutParameters.Width = (int)(line_btn.LayoutParameters.Width * 0.94) - lineRowColLeft.LayoutParameters.Width * 2 - colonneIniziali;
			celleAppunti.LayoutParameters.Height = (int)(appunti.LayoutParameters.Height * 0.8);

			btn1x1 = FindViewById<Button>(Resource.Id.btn1x1);
			btn2x1 = FindViewById<Button>(Resource.Id.btn2x1);
			btn2x2 = FindViewById<Button>(Resource.Id.btn2x2);
			btn3x2 = FindViewById<Button>(Resource.Id.btn3x2);
			btn4x3 = FindViewById<Button>(Resource.Id.btn4x3);
			btn8x4 = FindViewById<Button>(Resource.Id.btn8x4);
			btn8x5 = FindViewById<Button>(Resource.Id.btn8x5);
			// Preset grid buttons are square at 80% of the final menu-row height, with text 2 px
			// larger than the other buttons (29 px on 1920).
			btn1x1.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			btn2x1.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			btn2x2.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			btn3x2.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			btn4x3.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			btn8x4.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			btn8x5.LayoutParameters.Height = (int)(cellMenuItem.LayoutParameters.Height * 0.8);
			btn1x1.LayoutParameters.Width = btn1x1.LayoutParameters.Height;
			btn2x1.LayoutParameters.Width = btn1x1.LayoutParameters.Height;
			btn2x2.LayoutParameters.Width = btn1x1.LayoutParameters.Height;
			btn3x2.LayoutParameters.Width = btn1x1.LayoutParameters.Height;
			btn4x3.LayoutParameters.Width = btn1x1.LayoutParameters.Height;
			btn8x4.LayoutParameters.Width = btn1x1.LayoutParameters.Height;
			btn8x5.LayoutParameters.Width = btn1x1.LayoutParameters.Height;
			btn1x1.SetTextSize(ComplexUnitType.Px, 2 + DialogUtils.dm.WidthPixels / 70);
			btn2x1.SetTextSize(ComplexUnitType.Px, 2 + DialogUtils.dm.WidthPixels / 70);
			btn2x2.SetTextSize(ComplexUnitType.Px, 2 + DialogUtils.dm.WidthPixels / 70);
			btn3x2.SetTextSize(ComplexUnitType.Px, 2 + DialogUtils.dm.WidthPixels / 70);
			btn4x3.SetTextSize(ComplexUnitType.Px, 2 + DialogUtils.dm.WidthPixels / 70);
			btn8x4.SetTextSize(ComplexUnitType.Px, 2 + DialogUtils.dm.WidthPixels / 70);
			btn8x5.SetTextSize(ComplexUnitType.Px, 2 + DialogUtils.dm.WidthPixels / 70);

			// dimy takes the grid view's width and dimx its height. These are the values the
			// new-grid branch passes to Inizializza, reduced by 20 and 32 pixels.
			dimy = grigliaView.LayoutParameters.Width;
			dimx = grigliaView.LayoutParameters.Height;

			// The non-short-circuit | binds tighter than ||, so the test reads as (mode == 0 or
			// byUserSide) or the grid name equals the structure name. In any of those cases the
			// rename slot is hidden; otherwise it gets its click handler.
			if (mode == 0 | byUserSide || nome == nomeStruttura)
			{
				line_rinomina.Visibility = ViewStates.Gone;
			}
			else
			{
				line_rinomina.Click += (sender, args) => rinomina_Click();
			}
			// Posting to the button's queue delays dopoLayoutCreaCella until after OnCreate has
			// returned, so it runs after the new-grid setup below and can see measured views.
			creaCella.Post(() => dopoLayoutCreaCella(bundle, padre, mode));

			// Mkdirs also creates missing parent folders; an already existing folder is left as it
			// is, and the boolean result is not checked.
			File dirStruttura = new File(Base.GrigliaUtils.pathBase + "/Strutture/" + nomeStruttura);
			dirStruttura.Mkdirs();
			// Only a brand-new grid with no saved instance state is built here. In every other
			// case, this method leaves griglia and the shared selection state untouched.
			if (mode == 0 && bundle == null)
			{
				griglia = new Grid();
				griglia.name = nome;
				// A new ShareInfo is attached to the grid and stamped with the current local time
				// as its creation time.
				GrigliaUtils.shareInfoOfGrid = new ShareInfo();
				GrigliaUtils.shareInfoOfGrid.Created(System.DateTime.Now);
				griglia.grigliaVuota = new Quadro(righeIniziali, colonneIniziali);
				// Resets the static editing state (current view, background, empty-cell selection,
				// automatic-cell flag, selected cell, mode), so that nothing left over from an
				// earlier grid screen carries into the new grid.
				Base.GrigliaUtils.grigliaViewAttuale = grigliaView;
				Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = null;
				Base.GrigliaUtils.celleVuoteSelezionate = new List<CellaVuotaView>();
				Base.GrigliaUtils.cellaAutomatica = false;
				Base.GrigliaUtils.cellaSelezionata = null;
				GrigliaUtils.parent = this;
				Base.GrigliaUtils.state = ModalitàCreaGriglia.Normale;
				GrigliaUtils.parent.nomeGriglia = griglia.name;
				// The grid is laid out at the reduced size; its rows and columns then feed the
				// counter labels, shown as label text followed by the count in brackets.
				griglia.Inizializza(righeIniziali, colonneIniziali, grigliaView, dimx - 20, dimy - 32, this);
				// pathStrutture is assigned only in this branch.
				Base.GrigliaUtils.pathStrutture = dirStruttura.Path;
				colonne.Text = Resources.GetString(Resource.String.vColumns) + "(" + griglia.columns + ")";
				righe.Text = Resources.GetString(Resource.String.vRows) + "(" + griglia.rows + ")";
			}

			// The margin is the grid view's top offset minus one. For content 784 px and view 715
			// px, Y is (784 - 715) / 2 = 34 in integer division, so the margin is 33. That margin
			// is the thickness of all four border strips and both scroll offsets.
			int margine = (int)grigliaView.GetY() - 1;
			scostx = margine;
			scosty = margine;
			initArrows(margine);
			lineTop.LayoutParameters.Height = margine;
			lineBottom.LayoutParameters.Height = margine;
			lineLeft.LayoutParameters.Width = margine;
			lineRight.LayoutParameters.Width = margine;
			// -1 in both coordinates marks that no current position is set yet.
			Base.GrigliaUtils.currX = -1;
			Base.GrigliaUtils.currY = -1;
			PreparePredefinedGridsButtons(grigliaView);
			grigliaView.refresh(true);

			// The copied cell lives in a static field, so a cell copied on an earlier screen makes
			// paste-cell available here.
			if (Base.GrigliaUtils.copiata != null)
				incollaCella.Visibility = ViewStates.Visible;
			else
				incollaCella.Visibility = ViewStates.Gone;

			backAppunti.Click += (sender, args) => appuntiIndietro_Click();
			fwAppunti.Click += (sender, args) => appuntiAvanti_Click();
			celleAppunti.Touch += (sender, args) => celleAppunti_Touch(args);
			incollaCella.Click += (sender, args) => incollaCella_Click();
			incollaContenuti.Click += (sender, args) => incollaContenuti_Click();
			// Paste-contents always starts hidden, whatever the clipboard holds.
			incollaContenuti.Visibility = ViewStates.Gone;
			// The header's image slot runs OperationController.Undo, and its text slot runs Redo.
			lineImmagine.Click += (sender, args) =>
			{
				OperationController.Undo();
			};
			lineTesto.Click += (sender, args) =>
			{
				OperationController.Redo();
			};
			colp.Click += (sender, args) => colonnaPiu_Click();
			colm.Click += (sender, args) => colonnaMeno_Click();
			rowp.Click += (sender, args) => rigaPiu_Click();
			rowm.Click += (sender, args) => rigaMeno_Click();
			creaCella.Click += (sender, args) => creaCella_Click();
			creaCellaAut.Click += (sender, args) => creaCellaAutomatica_Click();
			caricaSfondo.Click += (sender, args) => caricaSfondo_Click();
			comandi.Click += (sender, args) => comandi_Click();
			line_reset.Click += (sender, args) => reset_Click();
			// Save, back and close each capture the padre and mode values read from the launch
			// intent.
			line_salva.Click += (sender, args) => salva_Click(padre, mode);
			line_indietro.Click += (sender, args) => indietro_Click(padre, mode);
			line_chiudi.Click += (sender, args) => chiudi_Click(padre, mode);
		}
    }
}
