/*
 * Lets the user choose, preview and adjust the image content of the grid cell held in
 * GrigliaUtils.cellaSelezionata. OnCreate sizes the header and body from the screen metrics,
 * builds the static preview cell c from the selected cell, scales it to fit linemyframe, and wires
 * checkboxes that switch c's fill, proportion and animation flags. Every image source (PACS
 * folders, the local browser, the system picker, the camera, the paint activity, a web image
 * search) ends by setting c.pathImmagine and putting c back into linemyframe. Text and command
 * editing run in child activities whose results return through OnActivityResult, which may force a
 * save. The static salva records the selected cell in the operation history and then copies c's
 * fields onto it. The bitmap caches of the PACS and local navigators are evicted when the preview
 * interface is restored, and disposed when the screen is left.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using System;
using System.IO;
using Android.Util;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Graphics;
using Android.Webkit;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Base;
using Java.IO;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Locked to landscape, following the sensor. The activity is its own
    /// IDialogInterfaceOnClickListener, so the image-source chooser built in OnCreate calls back
    /// into OnClick. It is also the touch listener for the search WebView.
    /// </summary>
    [Activity(Label = "Dialogo AAC", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
    public class ModificaContenutiActivity : IWebSearchActivity, global::Android.Views.View.IOnTouchListener, IDialogInterfaceOnClickListener
    {
        //Sotto-gruppi della LineStrutt
        public static CellaView c;
        /// <summary>
        /// Root of the right-hand area. Its children are swapped between the normal preview
        /// (caption, frame, options) and a navigator's view. RestorePreviewInterface puts the
        /// normal three back.
        /// </summary>
        LinearLayout preview;
        /// <summary>
        /// Checkbox row. RestorePreviewInterface re-adds it below the frame.
        /// </summary>
        LinearLayout lineotheroptions;
        /// <summary>
        /// Frame that holds either the preview cell c or the search WebView. Its height switches
        /// between dimAnteprimaHeight and 90% of the body.
        /// </summary>
        LinearLayout linemyframe;
        /// <summary>
        /// Caption row. It is the first child re-added to preview.
        /// </summary>
        LinearLayout lineLblAnteprima;
        /// <summary>
        /// Kept as a field so OnActivityResult can make it clickable again after ComandiActivity
        /// returns.
        /// </summary>
        LinearLayout line_comando;
        /// <summary>
        /// Kept as a field so OnActivityResult can make it clickable again after TestoActivity
        /// returns.
        /// </summary>
        LinearLayout line_testo;
        /// <summary>
        /// Holds the current local-file navigator. ByDialogSearchClick replaces it on each use.
        /// </summary>
        LocalImageNavigation localImageNavigator;
        /// <summary>
        /// Holds the current PACS navigator. ByPACSClick replaces it on each use.
        /// </summary>
        PacsNavigation navigator;

        /// <summary>
        /// Mirror c's riempiContenuti, riempiForma, mantieniProporzioni and notAnimate flags.
        /// OnCreate wires their handlers.
        /// </summary>
        CheckBox riempiContenuti, riempiForma, mantieniProporzioni, nonAnimare;
        /// <summary>
        /// Caption above the frame. It shows either the cell-preview text or the web-source text.
        /// </summary>
        TextView anteprima;
        /// <summary>
        /// Exposes the caption label through the overridden base member.
        /// </summary>
        public override TextView Anteprima()
        {
            return anteprima;
        }
        public float initx = 0, inity = 0;//Valore coordinate x ey di inizio tocco per lo scroll
        /// <summary>
        /// Half the body height, set in OnCreate. Every path that puts c back in the frame restores
        /// this height, because the web search enlarges the frame to 90% of the body.
        /// </summary>
        public int dimAnteprimaHeight = 0;


        /// <summary>
        /// Request codes for the text and command activities. OnActivityResult tells them apart
        /// from the ImageUtils image codes.
        /// </summary>
        public static readonly int TestoId = 1003, ComandoId = 1004;

        /// <summary>
        /// Camera checks, picture capture, picker launch, reading a path from an activity result,
        /// and WebView touch handling all go through this instance.
        /// </summary>
        ImageUtils imageUtils = new ImageUtils();

        /// <summary>
        /// Back asks for confirmation and closes through DActivityManager.close only on Ok. It
        /// returns false for Back and true for any other key.
        /// </summary>
        public override bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true, (Result res) =>
                {
                    if (res == Result.Ok)
                    {
                        DActivityManager.close();
                    }
                }, this);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Only calls the base; no extra work happens on resume.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Writes c to temporary storage under the grid's name. The "CellaTmp" flag is stored only
        /// when SaveTmp reports success, and OnCreate uses it to reload c after recreation.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            if (c.SaveTmp(GrigliaUtils.parent.nomeGriglia))
            {
                outState.PutBoolean("CellaTmp", true);
                System.Console.WriteLine("Saved tmp cell");
            }
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Runs in order: register the activity, size the header and body, build and fit c, set up
        /// the checkboxes, then attach every click handler. GrigliaUtils.cellaSelezionata,
        /// grigliaViewAttuale and parent must already be set, since they are dereferenced here
        /// without checks.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Registers this activity so DActivityManager.close and closeNormale can finish it
            // later.
            DActivityManager.addActivity(this);
            // Hides the system bars on this activity's window.
            DialogUtils.HideSystemUI(Window);
            SetContentView(Resource.Layout.BackContentLayout);

            //HEADER
            var header = FindViewById<RelativeLayout>(Resource.Id.head);

            var body = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_body);
            var logo = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_logo);
            var immagine = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_immagine);
            line_testo = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_testo);
            line_comando = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_commando);
            var line_reset = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_reset);
            var line_opzioni = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_fatto);
            var line_indietro = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_indietro);
            var line_chiudi = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_chiudi);
            lineLblAnteprima = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_lblanteprima);

            anteprima = FindViewById<TextView>(Resource.Id.lblanteprima);

            var lblcomando = FindViewById<TextView>(Resource.Id.lblcomando);
            var lblreset = FindViewById<TextView>(Resource.Id.lblreset);
            var lblfatto = FindViewById<TextView>(Resource.Id.lblfatto);
            var lblindietro = FindViewById<TextView>(Resource.Id.lblindietro);
            var lblchiudi = FindViewById<TextView>(Resource.Id.lblchiudi);
            var lblimmagine = FindViewById<TextView>(Resource.Id.lblimmagine);
            var lbltesto = FindViewById<TextView>(Resource.Id.lbltesto);

            var imgimmagine = FindViewById<global::Android.Widget.ImageView>(Resource.Id.imgimmagine);
            var imgtesto = FindViewById<global::Android.Widget.ImageView>(Resource.Id.imgtesto);
            var imgcomando = FindViewById<global::Android.Widget.ImageView>(Resource.Id.imgcomando);
            var imgreset = FindViewById<global::Android.Widget.ImageView>(Resource.Id.imgreset);
            var imgfatto = FindViewById<global::Android.Widget.ImageView>(Resource.Id.imgfatto);
            var imgindietro = FindViewById<global::Android.Widget.ImageView>(Resource.Id.imgindietro);
            var imgchiudi = FindViewById<global::Android.Widget.ImageView>(Resource.Id.imgchiudi);

            // Header takes 12% of the screen height and the body 88%. For example, a 1080 px tall
            // screen gives a 129 px header and a 950 px body.
            header.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            header.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);
            body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
            body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            // Header icons are half the header height, about 64 px for a 129 px header.
            imgimmagine.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
            imgtesto.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
            imgcomando.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
            imgreset.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
            imgfatto.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
            imgindietro.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);
            imgchiudi.LayoutParameters.Height = (int)(header.LayoutParameters.Height * 0.5);


            // Each header tab is 1/16 of the screen width, 120 px on a 1920 px screen. The command
            // tab gets only side padding of 0.5% of the width and wraps its content.
            immagine.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_testo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_comando.SetPadding((int)(DialogUtils.dm.WidthPixels * 0.005), 0, (int)(DialogUtils.dm.WidthPixels * 0.005), 0);
            line_reset.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_opzioni.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_indietro.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_chiudi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);

            line_testo.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_comando.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            immagine.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_reset.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_opzioni.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_indietro.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_chiudi.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            logo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);

            // The image tab is fully opaque and the text and command tabs are dimmed, showing
            // which section this screen edits.
            immagine.Alpha = 1;
            line_testo.Alpha = 0.5f;
            line_comando.Alpha = 0.5f;

            //BODY--------------------------------------------------
            var headBody = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.buttons);
            var btn1Line = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_btn1);
            var btn2Line = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.line_btn2);
            var generale = FindViewById<TextView>(Resource.Id.generale);
            var menustrutt = FindViewById<TextView>(Resource.Id.menustrutt);

            // The two button columns are 22% of the width, and each is half the body height minus
            // 20 px, which is 455 px for a 950 px body.
            btn1Line.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.22);
            btn2Line.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.22);
            btn1Line.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.5) - 20;
            btn2Line.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.5) - 20;
            // Section labels are sized from DialogUtils.ButtonDimH and ButtonDimW rather than from
            // the screen metrics.
            generale.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            generale.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.6);
            DialogUtils.initializeLabel(generale, btn1Line);
            menustrutt.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            menustrutt.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.6);
            DialogUtils.initializeLabel(menustrutt, btn2Line);


            var GeneraleButtons = FindViewById<global::Android.Widget.Button>(Resource.Id.btnLocale);
            var WebButton = FindViewById<global::Android.Widget.Button>(Resource.Id.btnWeb);
            var Ftbtn = FindViewById<global::Android.Widget.Button>(Resource.Id.btnFoto);
            var ePaintbtn = FindViewById<global::Android.Widget.Button>(Resource.Id.btnPaint);
            var Salvabtn = FindViewById<global::Android.Widget.Button>(Resource.Id.btnSave);
            var Ripristinabtn = FindViewById<global::Android.Widget.Button>(Resource.Id.btnRipulisci);


            // The left button panel takes a quarter of the width. The preview width below is
            // derived from it.
            headBody.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.25);
            DialogUtils.initializeButtonFont(GeneraleButtons, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(WebButton, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(Ftbtn, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(ePaintbtn, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(Salvabtn, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(Ripristinabtn, DialogUtils.dm.WidthPixels);

            DialogUtils.InitializeHeadFont(lblchiudi, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblcomando, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblfatto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblimmagine, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblindietro, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblreset, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbltesto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(menustrutt, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(generale, DialogUtils.dm.WidthPixels);
            // The caption's font is computed from 1.5 times the screen width instead of the plain
            // width used for the other header labels.
            DialogUtils.InitializeHeadFont(anteprima, (int)(DialogUtils.dm.WidthPixels * 1.5));

            // Caption row is 10% of the body height.
            lineLblAnteprima.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.1);
            //ANTEPRIMA CENTRALE---------------------------------------------
            preview = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.anteprima);
            // Preview width is the body width minus the button panel minus 20 px. On a 1920 px
            // screen that is 1920 − 480 − 20 = 1420.
            preview.LayoutParameters.Width = body.LayoutParameters.Width - headBody.LayoutParameters.Width - 20;
            preview.LayoutParameters.Height = body.LayoutParameters.Height;
            linemyframe = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.linemyframe);
            // For a 950 px body this is 475 px. The value is kept in a field so the frame can be
            // reset to it later.
            dimAnteprimaHeight = (int)(body.LayoutParameters.Height * 0.5);
            linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
            linemyframe.LayoutParameters.Width = body.LayoutParameters.Width - headBody.LayoutParameters.Width - 20;

            anteprima.Text = Resources.GetString(Resource.String.vCellPreview);

            lineotheroptions = FindViewById<LinearLayout>(Resource.Id.lineotheroptions);

            var iRiempi = FindViewById<LinearLayout>(Resource.Id.lineRiempi);
            // Checkbox row is 30% of the body height and 95% of the frame width.
            iRiempi.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.3);
            iRiempi.LayoutParameters.Width = (int)(linemyframe.LayoutParameters.Width * .95);

            int cw = GrigliaUtils.cellaSelezionata.LayoutParameters.Width, ch = GrigliaUtils.cellaSelezionata.LayoutParameters.Height;

            // The selected cell's type is set to Vuota before the preview view is created and
            // cloned.
            GrigliaUtils.cellaSelezionata.tipo = TipoCella.Vuota;
            c = new CellaView(this);
            c.clone();
            // After recreation, if OnSaveInstanceState stored the flag, LoadTmp replaces the
            // freshly cloned state with the saved temporary one. If LoadTmp fails, the cloned
            // state stays.
            if (bundle != null)
                if (bundle.GetBoolean("CellaTmp", false))
                {
                    System.Console.WriteLine("A tmp cell was found to be loaded.");
                    if (c.LoadTmp(GrigliaUtils.parent.nomeGriglia))
                    {
                        System.Console.WriteLine("Loaded from tmp files");
                    }
                }
            // Taps on the preview are forwarded to the cell's own onClick.
            c.Click += delegate {

                c.onClick();

            };
            // -1 is MatchParent for both sides, with 5 px margins. Width and height are replaced
            // below by the fitted size, and the margins are kept.
            ViewGroup.MarginLayoutParams Smargin = new ViewGroup.MarginLayoutParams(-1, -1);
            Smargin.SetMargins(5, 5, 5, 5);
            LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(Smargin);
            // w and h start as the selected cell's size, and imageWidth and imageHeight are the
            // frame box the preview must fit into.
            int w = GrigliaUtils.cellaSelezionata.LayoutParameters.Width, h = GrigliaUtils.cellaSelezionata.LayoutParameters.Height, imageWidth = linemyframe.LayoutParameters.Width, imageHeight = linemyframe.LayoutParameters.Height;

            // Wide or square cells are scaled to the frame width first, then shrunk again if too
            // tall. Example: a 300×200 cell in a 1420×475 frame gives scaleW ≈ 0.211, so 1420×946.
            // Then scaleH ≈ 1.99, giving about 713×475. A factor below 1 enlarges the cell.
            if (w >= h)
            {
                float scaleW = (float)w / (float)imageWidth;
                w = (int)(w / scaleW);
                h = (int)(h / scaleW);
                c.sw = scaleW;
                if (h > imageHeight)
                {
                    float scaleH = (float)h / (float)imageHeight;
                    w = (int)(w / scaleH);
                    h = (int)(h / scaleH);
                    c.sh = scaleH;
                }
            }
            else if (h > w)
            {
                float scaleH = (float)h / (float)imageHeight;
                w = (int)(w / scaleH);
                h = (int)(h / scaleH);
                c.sw = scaleH;
                if (w > imageWidth)
                {
                    float scaleW = (float)w / (float)imageWidth;
                    w = (int)(w / scaleW);
                    h = (int)(h / scaleW);
                    c.sh = scaleW;
                }
            }

            // lp keeps the fitted size. The reset handler reassigns this same object to c.
            lp.Height = h;
            lp.Width = w;

            // Ratio of the grid view's height to the selected cell's height. For example, a 900 px
            // grid and a 300 px cell give 3.
            c.rapportoDimensioniAnteprima = (float)GrigliaUtils.grigliaViewAttuale.LayoutParameters.Height / (float)GrigliaUtils.cellaSelezionata.LayoutParameters.Height;
            c.cellaIn = (CellaIn)(-1);
            c.LayoutParameters = lp;
            // c is the frame's first child. Every later path removes and re-adds it to refresh the
            // preview.
            linemyframe.AddView(c);

            // Local mirrors of the checkbox states, captured by the handlers below and by the
            // reset handler. Each handler flips its flag on every CheckedChange instead of reading
            // the event, so flag and checkbox must stay in step.
            bool riempiFormab = false, riempiContenutib = false, mantieniProporzionib = false, nonAnimareb = false;

            riempiContenuti = FindViewById<CheckBox>(Resource.Id.estendiC);
            riempiForma = FindViewById<CheckBox>(Resource.Id.estendiF);
            mantieniProporzioni = FindViewById<CheckBox>(Resource.Id.mantieniProporzioni);
            nonAnimare = FindViewById<CheckBox>(Resource.Id.nonAnimare);
            // The no-animation option is shown only when the current image has the "gif"
            // extension. The same check repeats wherever the image path changes.
            nonAnimare.Visibility = ViewStates.Gone;
            if (DialogUtils.GetEstensione(c.pathImmagine) == "gif")
                nonAnimare.Visibility = ViewStates.Visible;

            // Checkbox text is width/80 pixels, 24 px on a 1920 px screen.
            riempiContenuti.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
            riempiForma.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
            mantieniProporzioni.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
            nonAnimare.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);

            // Initial states are copied from c before any handler is attached, so setting Checked
            // here fires nothing.
            if (c.riempiForma)
            {
                riempiForma.Checked = true;
                riempiFormab = true;
            }
            if (c.riempiContenuti)
            {
                riempiContenuti.Checked = true;
                riempiContenutib = true;
            }
            if (c.mantieniProporzioni)
            {
                mantieniProporzioni.Checked = true;
                mantieniProporzionib = true;
            }
            // The proportions option only matters when a fill mode is on, so it is hidden when
            // neither is set.
            if (c.riempiForma || c.riempiContenuti)
            {
                if (c.mantieniProporzioni)
                {
                    mantieniProporzioni.Checked = true;
                    mantieniProporzionib = true;
                }
            }
            else
            {
                mantieniProporzioni.Visibility = ViewStates.Gone;
            }
            if (c.notAnimate)
            {
                nonAnimare.Checked = true;
                nonAnimareb = true;
            }
            // Turning fill-shape on unchecks fill-contents, which runs that handler and clears its
            // flag, so at most one fill mode stays on. Example: contents on, user ticks shape →
            // riempiFormab true, the contents handler sets riempiContenutib false and keeps
            // proportions visible because riempiFormab is already true, then c.riempiForma becomes
            // true.
            riempiForma.CheckedChange += delegate (object a, CompoundButton.CheckedChangeEventArgs b) {
                if (riempiFormab)
                {
                    riempiFormab = false;
                    // Proportions are hidden only when the other fill mode is also off.
                    if (!riempiContenutib)
                        mantieniProporzioni.Visibility = ViewStates.Gone;
                }
                else
                {
                    riempiFormab = true;
                    riempiContenuti.Checked = false;
                    mantieniProporzioni.Visibility = ViewStates.Visible;
                }
                c.riempiForma = riempiFormab;
                // Invalidate redraws the preview with the new flag.
                c.Invalidate();
            };
            // Mirror of the fill-shape handler: turning contents on clears fill-shape. Setting
            // Checked to false on an already unchecked box raises no event, so no flag is flipped
            // in that case.
            riempiContenuti.CheckedChange += delegate (object a, CompoundButton.CheckedChangeEventArgs b) {
                if (riempiContenutib)
                {
                    riempiContenutib = false;
                    if (!riempiFormab)
                        mantieniProporzioni.Visibility = ViewStates.Gone;
                }
                else
                {
                    riempiContenutib = true;
                    riempiForma.Checked = false;
                    mantieniProporzioni.Visibility = ViewStates.Visible;
                }
                c.riempiContenuti = riempiContenutib;
                c.Invalidate();
            };
            // Only flips the flag. The fill handlers control whether this box is visible.
            mantieniProporzioni.CheckedChange += delegate (object a, CompoundButton.CheckedChangeEventArgs b) {
                if (mantieniProporzionib)
                {
                    mantieniProporzionib = false;
                }
                else
                {
                    mantieniProporzionib = true;
                }
                c.mantieniProporzioni = mantieniProporzionib;
                c.Invalidate();
            };
            nonAnimare.CheckedChange += delegate (object a, CompoundButton.CheckedChangeEventArgs b) {
                if (nonAnimareb)
                {
                    nonAnimareb = false;
                }
                else
                {
                    nonAnimareb = true;
                }
                c.notAnimate = nonAnimareb;
                c.Invalidate();
            };
            // Returns the frame to the cell preview, then shows the source chooser. Without any
            // folder under PACS/PACS-It the list has two items, otherwise three with "PACS" first.
            // OnClick maps the chosen index back by checking the folder count again.
            GeneraleButtons.Click += delegate
            {
                anteprima.Text = Resources.GetString(Resource.String.vCellPreview);
                linemyframe.RemoveAllViews();
                linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
                linemyframe.AddView(c);
                RestorePreviewInterface();
                // Mkdirs ensures the folder exists so GetDirectories can list it, even when it is
                // empty.
                Java.IO.File folder = new Java.IO.File(GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-It");
                folder.Mkdirs();
                if (Directory.GetDirectories(folder.Path).Length == 0)
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetItems(new string[] { Resources.GetString(Resource.String.vDialogSearchChoose), Resources.GetString(Resource.String.vLocalChoose) }, this);
                    alert.SetTitle(Resource.String.vChooseImageTitle);
                    alert.Show();
                }
                else
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetItems(new string[] { "PACS", Resources.GetString(Resource.String.vDialogSearchChoose), Resources.GetString(Resource.String.vLocalChoose) }, this);
                    alert.SetTitle(Resource.String.vChooseImageTitle);
                    alert.Show();
                }
            };
            // Replaces the preview cell with a WebView on an image-search page and enlarges the
            // frame to 90% of the body. A Chinese locale ("ZH") loads a different host.
            WebButton.Click += delegate
            {
                RestorePreviewInterface();
                anteprima.Text = Resources.GetString(Resource.String.btnWebSource);
                linemyframe.RemoveAllViews();
                linemyframe.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.9);
                string url = "https://www.bing.com/?scope=images";
                if (Resources.Configuration.Locale.Language.ToUpper() == "ZH")
                    url = "http://cn.bing.com/images/search?";
                WebView webview = new WebView(this);
                // Cache and history are cleared for each new WebView. JavaScript and zoom are
                // enabled for the search page.
                webview.ClearCache(true);
                webview.ClearHistory();
                webview.Settings.JavaScriptEnabled = true;
                webview.Settings.SetSupportZoom(true);
                webview.Settings.BuiltInZoomControls = true;
                webview.Settings.LoadWithOverviewMode = true;
                webview.SetInitialScale(100);
                webview.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
                webview.ScrollbarFadingEnabled = true;
                webview.VerticalScrollBarEnabled = true;
                webview.HorizontalScrollBarEnabled = true;
                // Touches on the page go to OnTouch, which hands them to imageUtils.WebViewTouch.
                webview.SetOnTouchListener(this);
                webview.LoadUrl(url);

            webview.Settings.UserAgentString = "Mozilla/5.0 (X11; U; Linux i686; en-US; rv:1.9.0.4) Gecko/20100101 Firefox/4.0";

                // The search clients receive this activity, which implements WebSearchClick and
                // WebSearchComplete.
                webview.SetWebViewClient(new ImageUtils.SearchWebClient(this));
                webview.SetWebChromeClient(new ImageUtils.SearchWebChromeClient(this));
                linemyframe.AddView(webview, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            };
            // The camera button gets a handler only when some app can take pictures; otherwise
            // tapping it does nothing.
            if (imageUtils.IsThereAnAppToTakePictures(this))
            {
                imageUtils.CreateDirectoryForPictures();
                Ftbtn.Click += delegate
                {
                    RestorePreviewInterface();
                    linemyframe.RemoveAllViews();
                    linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
                    linemyframe.AddView(c);
                    anteprima.Text = Resources.GetString(Resource.String.vCellPreview);
                    // The captured image comes back through OnActivityResult under
                    // ImageUtils.PhotoId.
                    imageUtils.TakeAPicture(this);
                    // primoDisegno is set to true at every point where the image may change.
                    c.primoDisegno = true;
                };
            }
            // Opens the paint activity with the current image and the preview cell's pixel size.
            // "estesa" is true when either fill mode is on, and the result returns under
            // ImageUtils.PaintId.
            ePaintbtn.Click += delegate
            {
                RestorePreviewInterface();
                linemyframe.RemoveAllViews();
                linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
                linemyframe.AddView(c);
                anteprima.Text = Resources.GetString(Resource.String.vCellPreview);
                Intent iPai = new Intent(this, typeof(PaintActivity));
                iPai.PutExtra("estesa", (riempiContenutib || riempiFormab));//Se la cella è contenuta nella forma o estesa con il contenuto
                iPai.PutExtra("sfondox", c.LayoutParameters.Width);//sfondoX
                iPai.PutExtra("sfondoy", c.LayoutParameters.Height);//sfondoy
                iPai.PutExtra("Tipo", 1);//tipo di cella(immagine, testo, o comandi singoli;
                iPai.PutExtra("SPath", c.pathImmagine);
                StartActivityForResult(iPai, ImageUtils.PaintId);
                c.primoDisegno = true;
            };
            // Exporting is only allowed when an image path is set. Otherwise an informational
            // alert is shown and its callback does nothing.
            Salvabtn.Click += delegate
            {
                if (c.pathImmagine != null && c.pathImmagine != "")
                {
                    ShowSalva();
                }
                else
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertCantSaveTitle), Resources.GetString(Resource.String.alertMsgNoImageToSave), false, (Result res) =>
                    {
                    }, this);
            };
            // Clears the image path and returns the frame to the cell preview, leaving the fill
            // and animation flags unchanged.
            Ripristinabtn.Click += delegate
            {
                anteprima.Text = Resources.GetString(Resource.String.vCellPreview);
                c.pathImmagine = "";
                if (DialogUtils.GetEstensione(c.pathImmagine) == "gif")
                    nonAnimare.Visibility = ViewStates.Visible;
                else
                    nonAnimare.Visibility = ViewStates.Gone;
                c.primoDisegno = true;
                //Ricarico la Preview
                RestorePreviewInterface();
                linemyframe.RemoveAllViews();
                linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
                linemyframe.AddView(c);
            };
            // Image tab: only returns the frame to the cell preview.
            immagine.Click += delegate
            {
                anteprima.Text = Resources.GetString(Resource.String.vCellPreview);
                RestorePreviewInterface();
                linemyframe.RemoveAllViews();
                linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
                linemyframe.AddView(c);
            };
            // The tab is made unclickable so a second tap cannot start another TestoActivity.
            // OnActivityResult re-enables it. The preview is rebuilt while the child activity
            // starts.
            line_testo.Click += delegate
            {
                line_testo.Clickable = false;
                GoToTesto();
                RestorePreviewInterface();
                linemyframe.RemoveAllViews();
                linemyframe.AddView(c);
            };
            // Same guard as the text tab, for ComandiActivity.
            line_comando.Click += delegate
            {
                line_comando.Clickable = false;
                GoToComandi();
                RestorePreviewInterface();
                linemyframe.RemoveAllViews();
                linemyframe.AddView(c);
            };
            // After confirmation, clears the image and the fill and animation flags, and restores
            // c to the fitted size in lp. The local flags are assigned after the Checked changes,
            // so they end false whichever handlers those changes triggered.
            line_reset.Click += delegate
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertResetTitle), Resources.GetString(Resource.String.alertMsgResetImage), true, (Result res) =>
                {
                    if (res == Result.Ok)
                    {
                        c.pathImmagine = "";
                        c.LayoutParameters = lp;
                        c.riempiForma = false;
                        c.riempiContenuti = false;
                        c.notAnimate = false;
                        nonAnimare.Checked = false;
                        nonAnimare.Visibility = ViewStates.Gone;
                        riempiContenuti.Checked = false;
                        riempiForma.Checked = false;
                        riempiContenutib = false;
                        riempiFormab = false;
                        nonAnimareb = false;
                        RestorePreviewInterface();
                        linemyframe.RemoveView(c);
                        linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
                        linemyframe.AddView(c);
                    }
                }, this);

            };
            // Saves and leaves. Cache cleanup sits inside try/catch, so a failure there is only
            // logged and the save still runs. The tab stays unclickable to avoid a double save.
            line_opzioni.Click += delegate
            {
                line_opzioni.Clickable = false;
                try
                {
                    // The Handle checks skip wrappers whose Java object is already gone.
                    // BitmapEvictAll runs before Dispose because it needs the live cache.
                    if (PacsNavigation.PACSCache != null && PacsNavigation.PACSCache.Handle != IntPtr.Zero && PacsNavigation.pacsAdapter != null && PacsNavigation.pacsAdapter.Handle != IntPtr.Zero && PacsNavigation.pacsAdapter.PacsNames != null)
                    {
                        PacsNavigation.PACSCache.BitmapEvictAll(PacsNavigation.pacsAdapter.PacsNames);
                        PacsNavigation.PACSCache.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    DialogUtils.SaveError(this.GetType().ToString(), ex.Message + "\n" + ex.Data);
                }
                salva(this);
                DActivityManager.closeNormale();
            };
            // Leaves without saving, after the same PACS cache cleanup.
            line_indietro.Click += delegate
            {
                if (PacsNavigation.PACSCache != null && PacsNavigation.PACSCache.Handle != IntPtr.Zero && PacsNavigation.pacsAdapter != null && PacsNavigation.pacsAdapter.Handle != IntPtr.Zero && PacsNavigation.pacsAdapter.PacsNames != null)
                {
                    PacsNavigation.PACSCache.BitmapEvictAll(PacsNavigation.pacsAdapter.PacsNames);
                    PacsNavigation.PACSCache.Dispose();
                }
                DActivityManager.closeNormale();
            };
            // After confirmation, cleans up the PACS cache and closes through
            // DActivityManager.close.
            line_chiudi.Click += delegate
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true, (Result res) =>
                {
                    if (res == Result.Ok)
                    {
                        if (PacsNavigation.PACSCache != null && PacsNavigation.PACSCache.Handle != IntPtr.Zero && PacsNavigation.pacsAdapter != null && PacsNavigation.pacsAdapter.Handle != IntPtr.Zero && PacsNavigation.pacsAdapter.PacsNames != null)
                        {
                            PacsNavigation.PACSCache.BitmapEvictAll(PacsNavigation.pacsAdapter.PacsNames);
                            PacsNavigation.PACSCache.Dispose();
                        }
                        DActivityManager.close();
                    }
                }, this);
            };
        }

        /// <summary>
        /// Passes the current image path to the text editor. Launch errors are logged instead of
        /// thrown.
        /// </summary>
        protected virtual void GoToTesto()
        {
            try
            {
                Intent iTesto = new Intent(this, typeof(TestoActivity));
                iTesto.PutExtra("SPath", c.pathImmagine);
                StartActivityForResult(iTesto, TestoId);
            }
            catch (Exception ex)
            {
                DialogUtils.SaveError("GoToTesto (Mod Contenuti)", ex.Message + "\n" + ex.Data);
            }
        }
        /// <summary>
        /// "From" 0 is the only extra passed to the command editor.
        /// </summary>
        protected virtual void GoToComandi()
        {
            Intent iComandi = new Intent(this, typeof(ComandiActivity));
            iComandi.PutExtra("From", 0);
            StartActivityForResult(iComandi, ComandoId);
        }

        /// <summary>
        /// Evicts the bitmaps held by both navigators' caches, then rebuilds preview as caption,
        /// frame and options in that order. Navigator callbacks call this to return from browsing.
        /// </summary>
        protected void RestorePreviewInterface()
        {
            if (PacsNavigation.PACSCache != null && PacsNavigation.PACSCache.Handle != IntPtr.Zero && PacsNavigation.pacsAdapter != null && PacsNavigation.pacsAdapter.PacsNames != null)
                PacsNavigation.PACSCache.BitmapEvictAll(PacsNavigation.pacsAdapter.PacsNames);
            if (LocalImageNavigation.ImageCache != null && LocalImageNavigation.ImageCache.Handle != IntPtr.Zero && LocalImageNavigation.localImageAdapter != null && LocalImageNavigation.localImageAdapter.FileNames != null)
                LocalImageNavigation.ImageCache.BitmapEvictAll(LocalImageNavigation.localImageAdapter.FileNames);
            preview.RemoveAllViews();
            preview.AddView(lineLblAnteprima);
            preview.AddView(linemyframe);
            preview.AddView(lineotheroptions);
        }

        /// <summary>
        /// Replaces the whole preview area with a browser rooted at the app-private PACS/PACS-It
        /// folder. An empty file name from the callback means nothing was chosen; the preview is
        /// restored either way.
        /// </summary>
        public void ByPACSClick()
        {
            preview.RemoveAllViews();
            var folderToShow = GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-It/";
            navigator = new PacsNavigation(this, folderToShow, preview, (fileName) =>
            {
                if (fileName != "")
                {
                    // The chosen file is copied into the grid's Tmp folder under a new "sfondo"
                    // name made from a fresh GUID plus the original extension. c.pathImmagine is
                    // still set to the chosen source path.
                    var Dir = new Java.IO.File(GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/");
                    Dir.Mkdirs();
                    var file = new Java.IO.File(string.Format(GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/sfondo{0}." + DialogUtils.GetEstensione(fileName), Guid.NewGuid()));
                    global::System.IO.File.Copy(fileName, file.Path);

                    c.pathImmagine = fileName;
                    if (DialogUtils.GetEstensione(c.pathImmagine) == "gif")
                        nonAnimare.Visibility = ViewStates.Visible;
                    else
                        nonAnimare.Visibility = ViewStates.Gone;
                }
                RestorePreviewInterface();
            });
            preview.AddView(navigator.pacsLine);
        }

        /// <summary>
        /// Same flow as ByPACSClick, but browses external storage with LocalImageNavigation and
        /// returns through the same Tmp-copy callback.
        /// </summary>
        public void ByDialogSearchClick()
        {
            preview.RemoveAllViews();
            var folderToShow = Android.OS.Environment.ExternalStorageDirectory.Path;
            localImageNavigator = new LocalImageNavigation(this, folderToShow, preview, (fileName) =>
            {
                if (fileName != "")
                {
                    var Dir = new Java.IO.File(GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/");
                    Dir.Mkdirs();
                    var file = new Java.IO.File(string.Format(GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Tmp/sfondo{0}." + DialogUtils.GetEstensione(fileName), Guid.NewGuid()));
                    global::System.IO.File.Copy(fileName, file.Path);
                    c.pathImmagine = fileName;
                    if (DialogUtils.GetEstensione(c.pathImmagine) == "gif")
                        nonAnimare.Visibility = ViewStates.Visible;
                    else
                        nonAnimare.Visibility = ViewStates.Gone;
                }
                RestorePreviewInterface();
            });
            preview.AddView(localImageNavigator.imageLine);
        }

        /// <summary>
        /// Puts the cell preview back at the default height, then starts the picker through
        /// imageUtils. The result arrives in OnActivityResult.
        /// </summary>
        public void ByAndroidSearchClick()
        {
            anteprima.Text = Resources.GetString(Resource.String.vCellPreview);
            linemyframe.RemoveAllViews();
            linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
            linemyframe.AddView(c);
            imageUtils.FilesOnClick(this);
        }

        /// <summary>
        /// Maps the chooser's index to a source. With no PACS folders the list was [search, local],
        /// so 0 → ByDialogSearchClick and 1 → ByAndroidSearchClick. With folders it was [PACS,
        /// search, local], so 0 → PACS, 1 → ByDialogSearchClick and 2 → ByAndroidSearchClick. The
        /// folder count is read again here, so this mapping matches the list only if it has not
        /// changed in between.
        /// </summary>
        public void OnClick(IDialogInterface dialog, int which)
        {
            Java.IO.File folder = new Java.IO.File(GetDir("Dialog", FileCreationMode.Private).Path + "/PACS/PACS-It");
            folder.Mkdirs();
            switch (which)
            {
                case 0:
                    //Se non ci sono cartelle Pacs
                    //Se non ho foto salvate su dialogo
                    if (Directory.GetDirectories(folder.Path).Length == 0)
                    {
                        ByDialogSearchClick();                      
                    }
                    else//Se ci sono cartelle pacs
                    {
                        ByPACSClick();                      
                    }
                    break;
                case 1:
                    if (Directory.GetDirectories(folder.Path).Length == 0)
                    {
                        ByAndroidSearchClick();
                    }
                    else//Se ci sono cartelle Pacs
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
        /// Returns imageUtils' decision on whether the WebView touch was consumed.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            return imageUtils.WebViewTouch(this, v, e);
        }

        /// <summary>
        /// Opens a folder chooser that starts in the public DCIM directory to export the current
        /// image.
        /// </summary>
        public void ShowSalva()
        {
            SaveImageExplorerPopup show = new SaveImageExplorerPopup(this, Resources.GetString(Resource.String.popupTitleFolderToSaveImageChoice), Resources.GetString(Resource.String.popupBtnSaveHere), global::Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).Path, c.pathImmagine);
            show.Show();
        }

        /// <summary>
        /// Both editor tabs are re-enabled first, whichever activity returned.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            line_comando.Clickable = true;
            line_testo.Clickable = true;
            // For the picker, camera and paint codes, ImageUtils turns the result into a file
            // path.
            if (requestCode == ImageUtils.PickImageId || requestCode == ImageUtils.PhotoId || requestCode == ImageUtils.PaintId)//se si selezionata una nuova immagine
            {
                var newpath = imageUtils.GetPathFromActivityResult(this, requestCode, resultCode, data);
                // An empty path from paint leaves the cell unchanged. An empty path from the
                // picker or camera is still assigned.
                if (newpath == "" && requestCode == ImageUtils.PaintId)
                    return;
                c.pathImmagine = newpath;
                if (DialogUtils.GetEstensione(c.pathImmagine) == "gif")
                    nonAnimare.Visibility = ViewStates.Visible;
                else
                    nonAnimare.Visibility = ViewStates.Gone;

                c.primoDisegno = true;
                // Removing and re-adding c refreshes the preview with the new image.
                linemyframe.RemoveView(c);
                linemyframe.AddView(c);
                if (requestCode == ImageUtils.PaintId)
                {
                    // After a successful paint, the fill-contents flag follows the paint
                    // activity's "Estesa" extra, default false. The riempiContenuti checkbox
                    // itself is not changed here.
                    if (resultCode == Result.Ok)
                    {
                        c.riempiContenuti = data.GetBooleanExtra("Estesa", false);
                    }
                }
            }
            else
            {
                // Canceled and FirstUser results are ignored. For the text and command codes, any
                // other result checks "Salva": 1 when data is null, 0 when the extra is missing.
                switch (resultCode)
                {
                    case Result.Canceled:
                    case Result.FirstUser:
                        break;//Nulla
                    default:
                        {
                            if (requestCode == TestoId || requestCode == ComandoId)
                            {
                                //Forzatura salvataggio
                                int Salva = 1;
                                if (data != null)
                                    Salva = data.GetIntExtra("Salva", 0);
                                // A positive "Salva" saves, sets DialogUtils.rapportoDimensioni to
                                // the grid height / 100 (9 for a 900 px grid), and closes this
                                // screen.
                                if (Salva > 0)
                                {
                                    salva(this);
                                    DialogUtils.rapportoDimensioni = GrigliaUtils.grigliaViewAttuale.LayoutParameters.Height / 100f;
                                    DActivityManager.closeNormale();
                                }
                            }
                            break;
                        }
                }
                linemyframe.RemoveView(c);
                linemyframe.AddView(c);
            }
        }
        /// <summary>
        /// Static so it can run from other code that has only an Activity. It reads the static c.
        /// The selected cell is serialized into the history before it is overwritten, so the
        /// recorded entry holds the values before this edit. Exceptions are logged, not thrown.
        /// </summary>
        public static void salva(Activity act)
        {
            try
            {
                List<Cell> mrl = new List<Cell>();
                // With no selected cell, shows a toast and returns, so nothing is recorded or
                // changed.
                if (GrigliaUtils.cellaSelezionata == null)
                {
                    Toast.MakeText(act, Resource.String.tMsgErrorSavingInfo, ToastLength.Short).Show();
                    return;
                }
                mrl.Add(GrigliaUtils.cellaSelezionata.toSerializable());
                // A history failure is logged, and the copy below still proceeds.
                try
                {
                    OperationController.AddOperationOnHistory(OperationType.CellModification, mrl, null);
                }
                catch (Exception ex)
                {
                    DialogUtils.SaveError("CellaView, salva", ex.Message + "\n" + ex.Data);
                }

                // A null image path is stored as an empty string.
                if (c.pathImmagine != null)
                {
                    GrigliaUtils.cellaSelezionata.pathImmagine = c.pathImmagine;
                }
                else GrigliaUtils.cellaSelezionata.pathImmagine = "";
                GrigliaUtils.cellaSelezionata.riempiContenuti = c.riempiContenuti;
                GrigliaUtils.cellaSelezionata.riempiForma = c.riempiForma;
                GrigliaUtils.cellaSelezionata.mantieniProporzioni = c.mantieniProporzioni;
                GrigliaUtils.cellaSelezionata.notAnimate = c.notAnimate;
                // The grid cell is marked for first drawing after its fields are replaced.
                GrigliaUtils.cellaSelezionata.primoDisegno = true;
                GrigliaUtils.cellaSelezionata.posizioneTesto = c.posizioneTesto;
                GrigliaUtils.cellaSelezionata.testo = c.testo;
                GrigliaUtils.cellaSelezionata.Xml_tipoFont = c.Xml_tipoFont;
                GrigliaUtils.cellaSelezionata.textColor = c.textColor;
                GrigliaUtils.cellaSelezionata.verticale = c.verticale;
                GrigliaUtils.cellaSelezionata.bold = c.bold;
                GrigliaUtils.cellaSelezionata.italic = c.italic;
                GrigliaUtils.cellaSelezionata.underline = c.underline;
                GrigliaUtils.cellaSelezionata.barrato = c.barrato;
                GrigliaUtils.cellaSelezionata.Xml_sizeFont = c.Xml_sizeFont;
                GrigliaUtils.cellaSelezionata.SovraImpressa = c.SovraImpressa;
                GrigliaUtils.cellaSelezionata.comandi = c.comandi;
            }
            catch (Exception ex)
            {
                DialogUtils.SaveError("CellaView, salva", ex.Message + "\n" + ex.Data);
            }
        }

        /// <summary>
        /// Starts an ImageUtils.DownloadTask for the image URL clicked in the search page, owned by
        /// this activity.
        /// </summary>
        public override void WebSearchClick(string url)
        {
            new ImageUtils.DownloadTask(url, this);
        }

        /// <summary>
        /// Takes the downloaded file's path, updates the no-animation option for gif files, and
        /// puts the cell preview back in the frame at the default height in place of the WebView.
        /// </summary>
        public override void WebSearchComplete(string pathResult)
        {
            c.pathImmagine = pathResult;
            if (DialogUtils.GetEstensione(c.pathImmagine) == "gif")
                nonAnimare.Visibility = ViewStates.Visible;
            else
                nonAnimare.Visibility = ViewStates.Gone;
            //----------------------------
            c.primoDisegno = true;
            anteprima.Text = Resources.GetString(Resource.String.vCellPreview);
            linemyframe.RemoveAllViews();
            linemyframe.LayoutParameters.Height = dimAnteprimaHeight;
            linemyframe.AddView(c);
        }
    }
}
