/*
 * Runs a landscape screen for editing the scan settings of a grid, and previews the scan live on a
 * copy of that grid. OnCreate sizes every view as a fraction of DialogUtils.dm, loads the grid
 * named by the intent, and wires handlers that write straight into the shared
 * Scansione.scansioneAttiva object. preparaCelle rebuilds the preview cells and posts
 * avviaScansione. avviaScansione calls riassegnazioneId to group the scannable cells into rows or
 * columns, renumber them, and start the task for the current mode. ShowSensori maps key presses of
 * an input device to scan functions through sostituisciSensore. Done saves the edited object; Back
 * puts the parametriTmp snapshot back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Database.Sqlite;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Speech.Tts;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Base;
using static Android.Speech.Tts.TextToSpeech;

namespace DraveBex
{
    /// <summary>
    /// Every size set in OnCreate is a fraction of DialogUtils.dm width or height, so the
    /// proportions follow whichever landscape direction the sensor picks.
    /// </summary>
    [Activity(Label = "Dialogo AAC", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
    public class ScansioneActivity : ISpeakActivity, IOnInitListener
    {
        /// <summary>
        /// Copy taken from its own caricaScansione call in OnCreate, or a fresh ScanParameters when
        /// that call returns null; line_indietro assigns it back to Scansione.scansioneAttiva to
        /// drop the edits made on this screen.
        /// </summary>
        ScanParameters parametriTmp;
        /// <summary>
        /// Grid loaded from the .dgr file in OnCreate; preparaCelle reads its cells and fills
        /// viewCelle, which riassegnazioneId then walks to build the scan order.
        /// </summary>
        Grid griglia;
        /// <summary>
        /// Preview surface. It is created only when the grid loads; the mode handlers and
        /// preparaCelle clear it and refill it with ScanView wrappers, plain cells and bank views.
        /// </summary>
        GrigliaView gv;
        /// <summary>
        /// Container that sets the size limits for the preview; preparaCelle and the eye-tracker
        /// handler fit gv inside its layout width and height.
        /// </summary>
        LinearLayout anteprime;
        LinearLayout line_nomi;
        /// <summary>
        /// Five-row vertical picker of times in seconds; TimeAdapter writes the chosen value into
        /// scansioneAttiva.timescanMs.
        /// </summary>
        DialogListView timelist;

        /// <summary>
        /// Function the sensor dialog is waiting to bind; the dialog's KeyPress handler reads it to
        /// decide which Sensore fields to fill, and salva moves it through the mapping steps.
        /// </summary>
        private Scansione.FunzioneSensore funzioneAttuale = Scansione.FunzioneSensore.NONE;
        /// <summary>
        /// Gate shared by the timelist touch forwarding, its scroll-idle selection and TimeAdapter
        /// row clicks; touch double-tap and manual modes set it false so the time cannot change
        /// there.
        /// </summary>
        public bool timelistTouchable = true;

        public DialogSpeechText SpeechText { get; set; }

        /// <summary>
        /// Gives ISpeakActivity the DialogSpeechText built in OnCreate.
        /// </summary>
        public override DialogSpeechText GetSpeechText()
        {
            return SpeechText;
        }

        /// <summary>
        /// Back opens an exit confirmation instead of leaving. Any other key-up is reported as
        /// handled without calling the base class.
        /// </summary>
        public override bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                // The alert cannot be dismissed by tapping outside it; only an Ok result closes
                // the activities registered with DActivityManager, and any other result leaves
                // this screen open.
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle),
                    Resources.GetString(Resource.String.alertMsgExit), true, res =>
                    {
                        if (res == Result.Ok)
                            DActivityManager.close();
                    }, this);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Stops every running scanner before pausing, so no scan task keeps cycling the preview
        /// while the screen is in the background.
        /// </summary>
        protected override void OnPause()
        {
            Scansione.StopAllScanner();
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Builds the whole screen in one pass: window flags, layout inflation, parameter loading,
        /// proportional sizing, then handler wiring. The mode is restored later in a body.Post
        /// callback, once views have real positions.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Registration lets line_fatto and line_indietro remove this activity and lets the
            // exit alert close it with the rest.
            DActivityManager.addActivity(this);

            //Controlli sulla window
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            // Together with KeepScreenOn these flags let the screen wake and stay visible over the
            // keyguard during a scan preview.
            Window.AddFlags(WindowManagerFlags.DismissKeyguard);
            Window.AddFlags(WindowManagerFlags.TurnScreenOn);
            DialogUtils.HideSystemUI(Window);

            //Settaggio della view
            try
            {
                // Inflation is tried twice: if the first attempt throws, a garbage collection runs
                // and the layout is inflated again. A second failure is not caught and propagates
                // out of OnCreate.
                SetContentView(Resource.Layout.ScansioneLayout);
            }
            catch
            {
                GC.Collect();
                SetContentView(Resource.Layout.ScansioneLayout);
            }

            //keyboard on focus
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            //Scanner
            if (ScanParameters.caricaScansione() != null)
                parametriTmp = ScanParameters.caricaScansione();
            else
                parametriTmp = new ScanParameters();
            // The object every handler below edits directly. It comes from a second
            // caricaScansione call, separate from the one that filled parametriTmp.
            Scansione.scansioneAttiva = ScanParameters.caricaScansione();
            // Passes this activity twice, once as the context and once as the second constructor
            // argument.
            SpeechText = new DialogSpeechText(this, this);

            //Costruzione del layout
            RelativeLayout head = (RelativeLayout)FindViewById(Resource.Id.head);
            // head and body split the screen height 12% and 88% further down; body is also the
            // view whose Post restores the saved mode.
            LinearLayout body = (LinearLayout)FindViewById(Resource.Id.body);
            LinearLayout logo = (LinearLayout)FindViewById(Resource.Id.line_logo);

            var line_touch = (LinearLayout)FindViewById(Resource.Id.line_touch);
            var line_auto = (LinearLayout)FindViewById(Resource.Id.line_auto);
            var line_manuale = (LinearLayout)FindViewById(Resource.Id.line_manuale);
            var line_oculare = (LinearLayout)FindViewById(Resource.Id.line_oculare);

            var line_fatto = (LinearLayout)FindViewById(Resource.Id.line_fatto);
            var line_indietro = (LinearLayout)FindViewById(Resource.Id.line_indietro);
            var line_chiudi = (LinearLayout)FindViewById(Resource.Id.line_chiudi);

            var lbltouch = (TextView)FindViewById(Resource.Id.lbltouch);
            var lblauto = (TextView)FindViewById(Resource.Id.lblauto);
            var lblmanuale = (TextView)FindViewById(Resource.Id.lblmanuale);
            var lbloculare = (TextView)FindViewById(Resource.Id.lbloculare);
            var lblfatto = (TextView)FindViewById(Resource.Id.lblfatto);
            var lblindietro = (TextView)FindViewById(Resource.Id.lblindietro);
            var lblchiudi = (TextView)FindViewById(Resource.Id.lblchiudi);

            var imgtouch = (ImageView)FindViewById(Resource.Id.imgtouch);
            var imgauto = (ImageView)FindViewById(Resource.Id.imgauto);
            var imgmanuale = (ImageView)FindViewById(Resource.Id.imgmanuale);
            var imgoculare = (ImageView)FindViewById(Resource.Id.imgoculare);
            var imgfatto = (ImageView)FindViewById(Resource.Id.imgfatto);
            var imgindietro = (ImageView)FindViewById(Resource.Id.imgindietro);
            var imgchiudi = (ImageView)FindViewById(Resource.Id.imgchiudi);

            LinearLayout line_simula = (LinearLayout)FindViewById(Resource.Id.line_simula);
            Button btnSensore = (Button)FindViewById(Resource.Id.btnsensore);
            TextView lblsensore = (TextView)FindViewById(Resource.Id.lblsensore);
            // Head font sizes all come from the screen width, so labels scale with the device
            // rather than with their containers.
            DialogUtils.InitializeHeadFont(lblsensore, DialogUtils.dm.WidthPixels);

            LinearLayout line_p = (LinearLayout)FindViewById(Resource.Id.line_p);
            LinearLayout line_f = (LinearLayout)FindViewById(Resource.Id.line_f);
            LinearLayout line_simulaManuale = (LinearLayout)FindViewById(Resource.Id.line_simulaManuale);

            LinearLayout posTop = (LinearLayout)FindViewById(Resource.Id.postop);
            Button btnSu = (Button)FindViewById(Resource.Id.btnsu);
            TextView lblSu = (TextView)FindViewById(Resource.Id.lblsu);
            DialogUtils.InitializeHeadFont(lblSu, DialogUtils.dm.WidthPixels);

            LinearLayout line_simulaOculare = (LinearLayout)FindViewById(Resource.Id.line_simulaOculare);
            TextView lblgrandezza = (TextView)FindViewById(Resource.Id.lblgrandezza);
            SeekBar seek = (SeekBar)FindViewById(Resource.Id.grandezzaPunto);
            DialogUtils.InitializeHeadFont(lblgrandezza, DialogUtils.dm.WidthPixels);
            // The pointer size is a percentage from 0 to 90, and the label shows it as vSize
            // followed by the number and a percent sign.
            seek.Max = 90;
            seek.Progress = Scansione.scansioneAttiva.sizeOfPointer;
            lblgrandezza.Text = Resources.GetString(Resource.String.vSize) + Scansione.scansioneAttiva.sizeOfPointer.ToString() + "%";
            // Each drag writes the new size into scansioneAttiva at once, so the running
            // eye-tracker preview can pick it up; it is only persisted when Done calls
            // salvaNuovaScansione.
            seek.ProgressChanged += delegate (object sender, SeekBar.ProgressChangedEventArgs e)
            {
                Scansione.scansioneAttiva.sizeOfPointer = e.Progress;
                lblgrandezza.Text = Resources.GetString(Resource.String.vSize) + Scansione.scansioneAttiva.sizeOfPointer.ToString() + "%";
            };
            // The pointer-size row stays hidden until eye-tracker mode or one of its effect
            // switches shows it.
            line_simulaOculare.Visibility = ViewStates.Gone;

            LinearLayout posLeft = (LinearLayout)FindViewById(Resource.Id.posleft);
            Button btnSx = (Button)FindViewById(Resource.Id.btnleft);
            TextView lblSx = (TextView)FindViewById(Resource.Id.lblleft);
            DialogUtils.InitializeHeadFont(lblSx, DialogUtils.dm.WidthPixels);

            LinearLayout posCenter = (LinearLayout)FindViewById(Resource.Id.poscenter);
            Button btnEsegui = (Button)FindViewById(Resource.Id.btnesegui);
            TextView lblEsegui = (TextView)FindViewById(Resource.Id.lblesegui);
            DialogUtils.InitializeHeadFont(lblEsegui, DialogUtils.dm.WidthPixels);

            LinearLayout posRight = (LinearLayout)FindViewById(Resource.Id.posright);
            Button btnDx = (Button)FindViewById(Resource.Id.btnright);
            TextView lblDx = (TextView)FindViewById(Resource.Id.lblright);
            DialogUtils.InitializeHeadFont(lblDx, DialogUtils.dm.WidthPixels);

            LinearLayout posDown = (LinearLayout)FindViewById(Resource.Id.posbottom);
            Button btnGiu = (Button)FindViewById(Resource.Id.btndown);
            TextView lblGiu = (TextView)FindViewById(Resource.Id.lblgiu);
            DialogUtils.InitializeHeadFont(lblGiu, DialogUtils.dm.WidthPixels);

            Button gestioneSensori = (Button)FindViewById(Resource.Id.btngestionesensori);
            DialogUtils.initializeButtonFontInfo(gestioneSensori, DialogUtils.dm.WidthPixels, this, Resource.String.info_sensori);
            // Opens the mapping dialog in external-device mode; the hardkey button inside it can
            // switch to the tablet's own keys.
            gestioneSensori.Click += delegate { ShowSensori(true); };

            // findingDevices is set by GetSensoryIds and cleared only by Finish or the dialog's
            // save button. If it is still set when the screen is created, scanners are stopped and
            // the sensor dialog is reopened at once.
            if (Scansione.findingDevices)
            {
                Scansione.StopAllScanner();
                line_manuale.CallOnClick();

                ShowSensori(true);
            }

            line_nomi = (LinearLayout)FindViewById(Resource.Id.line_nomi);
            LinearLayout nomi = (LinearLayout)FindViewById(Resource.Id.nomi);

            line_simulaManuale.Visibility = ViewStates.Gone;
            gestioneSensori.Visibility = ViewStates.Gone;

            DialogUtils.InitializeHeadFont(lblsensore, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbltouch, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblauto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblmanuale, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbloculare, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblchiudi, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblfatto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblindietro, DialogUtils.dm.WidthPixels);

            // 12% of the height for the header and 88% for the body; on a 1920x1080 display that
            // is 129 and 950 pixels.
            head.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            head.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);
            body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
            body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;

            // Simulated sensor press for automatic scans: asks the element being scanned for its
            // current selection, and does nothing when no scan is running.
            btnSensore.Click += delegate
            {
                if (Scansione.scansioneAttiva.attualmenteScansionata != null)
                    Scansione.scansioneAttiva.attualmenteScansionata.getCurrentSelection();
            };

            // Mode buttons start at half opacity; each mode handler raises its own button to 1 and
            // lowers the other three, so opacity marks the active mode.
            line_touch.Alpha = 0.5f;
            line_manuale.Alpha = 0.5f;
            line_oculare.Alpha = 0.5f;
            // Fixed 6.25% of the screen width, for example 120 pixels on a 1920-pixel display.
            line_touch.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_manuale.SetPadding((int)(DialogUtils.dm.WidthPixels * 0.01), 0, (int)(DialogUtils.dm.WidthPixels * 0.01), 0);

            line_fatto.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_indietro.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_chiudi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);

            line_fatto.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_indietro.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_chiudi.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;

            // Square button with the header height as its side.
            btnSensore.LayoutParameters.Height = head.LayoutParameters.Height;
            btnSensore.LayoutParameters.Width = head.LayoutParameters.Height;

            imgtouch.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgauto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgmanuale.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgoculare.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgfatto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgindietro.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgchiudi.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);

            logo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);

            LinearLayout line_principale = (LinearLayout)FindViewById(Resource.Id.line_principale);
            anteprime = (LinearLayout)FindViewById(Resource.Id.line_anteprime);

            HorizontalScrollView hs = (HorizontalScrollView)FindViewById(Resource.Id.listCategorie);
            Button wBk = (Button)FindViewById(Resource.Id.btnback);
            Button wFw = (Button)FindViewById(Resource.Id.btnfw);

            LinearLayout line_play = (LinearLayout)FindViewById(Resource.Id.line_play);
            TextView lblAvvia = (TextView)FindViewById(Resource.Id.lblavvia);
            TextView lblFerma = (TextView)FindViewById(Resource.Id.lblferma);
            DialogUtils.InitializeHeadFont(lblAvvia, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblFerma, DialogUtils.dm.WidthPixels);

            LinearLayout lineOpzioni = (LinearLayout)FindViewById(Resource.Id.lineOpzioni);

            // Main row is 39% of the height and 90% of the width; the name strip, play strip,
            // preview and sensor cross below are all fractions of these two values.
            line_principale.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.39);
            line_principale.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.9);

            // 60% of the main row for the mode names; with a 1728-pixel main row that is 1036
            // pixels.
            line_nomi.LayoutParameters.Width = (int)(line_principale.LayoutParameters.Width * 0.6);
            line_nomi.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.1);

            // The play/stop strip takes 34%; line_p and line_f each take half of it.
            line_play.LayoutParameters.Width = (int)(line_principale.LayoutParameters.Width * 0.34);
            line_play.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.1);

            Button btnPlay = (Button)FindViewById(Resource.Id.btnplay);
            Button btnStop = (Button)FindViewById(Resource.Id.btnstop);

            line_p.LayoutParameters.Width = (int)(line_play.LayoutParameters.Width * 0.5);
            line_f.LayoutParameters.Width = (int)(line_play.LayoutParameters.Width * 0.5);

            // The name scroller takes 80% of the name strip's width and all of its height. nomi
            // gets the same size, so every mode label fills exactly one scroller viewport.
            hs.LayoutParameters.Height = line_nomi.LayoutParameters.Height;
            hs.LayoutParameters.Width = (int)(line_nomi.LayoutParameters.Width * 0.8);
            nomi.LayoutParameters.Width = hs.LayoutParameters.Width;
            nomi.LayoutParameters.Height = hs.LayoutParameters.Height;

            // Arrow buttons are squares at 80% of the name strip's height.
            wBk.LayoutParameters.Width = (int)(line_nomi.LayoutParameters.Height * 0.8);
            wBk.LayoutParameters.Height = (int)(line_nomi.LayoutParameters.Height * 0.8);
            wFw.LayoutParameters.Width = (int)(line_nomi.LayoutParameters.Height * 0.8);
            wFw.LayoutParameters.Height = (int)(line_nomi.LayoutParameters.Height * 0.8);

            // Preview box is 90% of the main row's height and 60% of its width; the gv size is
            // derived from these in OnCreate and in preparaCelle.
            anteprime.LayoutParameters.Height = (int)(line_principale.LayoutParameters.Height * 0.9);
            anteprime.LayoutParameters.Width = (int)(line_principale.LayoutParameters.Width * 0.6);

            // The sensor cross beside the preview uses the other 34% of the row, split into three
            // bands of 33% height.
            LinearLayout linesensori = (LinearLayout)FindViewById(Resource.Id.line_sensori);
            linesensori.LayoutParameters.Height = (int)(line_principale.LayoutParameters.Height * 0.9);
            linesensori.LayoutParameters.Width = (int)(line_principale.LayoutParameters.Width * 0.34);

            LinearLayout line_centerpos = (LinearLayout)FindViewById(Resource.Id.line_centerpos);
            line_centerpos.LayoutParameters.Width = linesensori.LayoutParameters.Width;
            line_centerpos.LayoutParameters.Height = (int)(linesensori.LayoutParameters.Height * 0.33);

            posTop.LayoutParameters.Width = linesensori.LayoutParameters.Width;
            posDown.LayoutParameters.Width = linesensori.LayoutParameters.Width;
            // The middle band is split 33/34/33 across left, centre and right so the three widths
            // add up to the full width.
            posLeft.LayoutParameters.Width = (int)(linesensori.LayoutParameters.Width * 0.33);
            posCenter.LayoutParameters.Width = (int)(linesensori.LayoutParameters.Width * 0.34);
            posRight.LayoutParameters.Width = (int)(linesensori.LayoutParameters.Width * 0.33);
            posTop.LayoutParameters.Height = (int)(linesensori.LayoutParameters.Height * 0.33);
            posDown.LayoutParameters.Height = (int)(linesensori.LayoutParameters.Height * 0.33);
            posLeft.LayoutParameters.Height = (int)(linesensori.LayoutParameters.Height * 0.33);
            posCenter.LayoutParameters.Height = (int)(linesensori.LayoutParameters.Height * 0.33);
            posRight.LayoutParameters.Height = (int)(linesensori.LayoutParameters.Height * 0.33);

            btnSu.LayoutParameters.Height = (int)(posTop.LayoutParameters.Height * 0.7);
            btnSu.LayoutParameters.Width = (int)(posTop.LayoutParameters.Height * 0.7);
            // The five buttons send the manual scanner a direction code: 0 for btnEsegui, 1 for
            // up, 2 for right, 3 for down and 4 for left. Each press is ignored while
            // attualmenteScansionataM is null.
            btnSu.Click += delegate
            {
                if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                    Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(1);
            };

            btnSx.LayoutParameters.Height = (int)(posTop.LayoutParameters.Height * 0.7);
            btnSx.LayoutParameters.Width = (int)(posTop.LayoutParameters.Height * 0.7);
            btnSx.Click += delegate
            {
                if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                    Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(4);
            };

            btnEsegui.LayoutParameters.Height = (int)(posTop.LayoutParameters.Height * 0.7);
            btnEsegui.LayoutParameters.Width = (int)(posTop.LayoutParameters.Height * 0.7);
            btnEsegui.Click += delegate
            {
                if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                    Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(0);
            };

            btnDx.LayoutParameters.Height = (int)(posTop.LayoutParameters.Height * 0.7);
            btnDx.LayoutParameters.Width = (int)(posTop.LayoutParameters.Height * 0.7);
            btnDx.Click += delegate
            {
                if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                    Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(2);
            };

            btnGiu.LayoutParameters.Height = (int)(posTop.LayoutParameters.Height * 0.7);
            btnGiu.LayoutParameters.Width = (int)(posTop.LayoutParameters.Height * 0.7);
            btnGiu.Click += delegate
            {
                if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                    Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(3);
            };

            // Stop and play only forward to line_f and line_p, so the button and its surrounding
            // area run the same handler.
            btnStop.Click += delegate
            {
                line_f.CallOnClick();
            };

            btnPlay.Click += delegate
            {
                line_p.CallOnClick();
            };

            line_f.Click += delegate
            {
                Scansione.StopAllScanner();
            };

            // Play restarts rather than resumes: every scanner is stopped first, then resetScan
            // starts a task for the current settings.
            line_p.Click += delegate
            {
                Scansione.StopAllScanner();
                resetScan();
            };

            // One label list per mode family. The nomi strip holds just one family at a time, and
            // the scroller snap logic compares hs.ScrollX with the midpoints of the labels in that
            // family.
            List<TextView> lblsTouch = new List<TextView>();

            List<TextView> lblsAutomatiche = new List<TextView>();
            List<TextView> lblsManuali = new List<TextView>();
            List<TextView> lblsOculare = new List<TextView>();

            TextView l = new TextView(this);
            l.Text = Resources.GetString(Resource.String.vSingleTouch);
            l.SetTextColor(Color.White);
            // Each label is exactly the size of nomi, so consecutive labels sit one viewport apart
            // and label k has Left equal to k times that width.
            l.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l, DialogUtils.dm.WidthPixels);
            l.Id = 0;
            lblsTouch.Add(l);

            TextView l2 = new TextView(this);
            l2.Text = Resources.GetString(Resource.String.vDoubleTouch);
            l2.SetTextColor(Color.White);
            l2.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l2.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l2, DialogUtils.dm.WidthPixels);
            l2.Id = 0;
            lblsTouch.Add(l2);

            TextView l3 = new TextView(this);
            l3.Text = Resources.GetString(Resource.String.vAutoSeq);
            l3.SetTextColor(Color.White);
            l3.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l3.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l3, DialogUtils.dm.WidthPixels);
            l3.Id = 0;
            // Only the automatic labels go into nomi at creation; the touch, manual and eye
            // handlers empty nomi and add their own list when selected.
            nomi.AddView(l3);
            lblsAutomatiche.Add(l3);

            TextView l4 = new TextView(this);
            l4.Text = Resources.GetString(Resource.String.vAutoRC);
            l4.SetTextColor(Color.White);
            l4.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l4.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l4, DialogUtils.dm.WidthPixels);
            l4.Id = 1;
            nomi.AddView(l4);
            lblsAutomatiche.Add(l4);

            TextView l5 = new TextView(this);
            l5.Text = Resources.GetString(Resource.String.vAutoCR);
            l5.SetTextColor(Color.White);
            l5.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l5.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l5, DialogUtils.dm.WidthPixels);
            l5.Id = 1;
            nomi.AddView(l5);
            lblsAutomatiche.Add(l5);

            TextView l6 = new TextView(this);
            l6.Text = Resources.GetString(Resource.String.vManualSeq);
            l6.SetTextColor(Color.White);
            l6.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l6.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l6, DialogUtils.dm.WidthPixels);
            l6.Id = 0;
            lblsManuali.Add(l6);

            TextView l7 = new TextView(this);
            l7.Text = Resources.GetString(Resource.String.vManualRC);
            l7.SetTextColor(Color.White);
            l7.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l7.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l7, DialogUtils.dm.WidthPixels);
            l7.Id = 1;
            lblsManuali.Add(l7);

            TextView l8 = new TextView(this);
            l8.Text = Resources.GetString(Resource.String.vManualCR);
            l8.SetTextColor(Color.White);
            l8.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l8.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l8, DialogUtils.dm.WidthPixels);
            l8.Id = 1;
            lblsManuali.Add(l8);

            TextView l9 = new TextView(this);
            l9.Text = Resources.GetString(Resource.String.vBorderBuild);
            l9.SetTextColor(Color.White);
            l9.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l9.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l9, DialogUtils.dm.WidthPixels);
            l9.Id = 0;
            lblsOculare.Add(l9);

            TextView l10 = new TextView(this);
            l10.Text = Resources.GetString(Resource.String.vCake);
            l10.SetTextColor(Color.White);
            l10.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l10.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l10, DialogUtils.dm.WidthPixels);
            l10.Id = 1;
            lblsOculare.Add(l10);

            TextView l11 = new TextView(this);
            l11.Text = Resources.GetString(Resource.String.vPointZoom);
            l11.SetTextColor(Color.White);
            l11.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l11.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l11, DialogUtils.dm.WidthPixels);
            l11.Id = 1;
            lblsOculare.Add(l11);

            TextView l12 = new TextView(this);
            l12.Text = Resources.GetString(Resource.String.vPointReduce);
            l12.SetTextColor(Color.White);
            l12.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            l12.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(l12, DialogUtils.dm.WidthPixels);
            l12.Id = 1;
            lblsOculare.Add(l12);

            // The options row is 35% of the height and 90% of the width; the colour, time, blocks
            // and other panels take 25%, 21%, 23% and 23% of that width.
            lineOpzioni.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.35);
            lineOpzioni.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.9);

            LinearLayout line_colorSfondo = (LinearLayout)FindViewById(Resource.Id.line_colorSfondo);
            line_colorSfondo.LayoutParameters.Height = (int)(lineOpzioni.LayoutParameters.Height * 0.9);
            line_colorSfondo.LayoutParameters.Width = (int)(lineOpzioni.LayoutParameters.Width * 0.25);

            LinearLayout line_time = (LinearLayout)FindViewById(Resource.Id.line_time);

            TextView lblColore1 = (TextView)FindViewById(Resource.Id.lblColore1);
            DialogUtils.InitializeHeadFont(lblColore1, DialogUtils.dm.WidthPixels);

            LinearLayout coloreAttualeSfondo1 = (LinearLayout)FindViewById(Resource.Id.line_cattuale1);
            // Square swatch with side 0.21 × 0.4 of the options width; a 1728-pixel options row
            // gives (int)145.15 = 145 pixels.
            coloreAttualeSfondo1.LayoutParameters.Width = (int)(lineOpzioni.LayoutParameters.Width * 0.21 * 0.4);
            coloreAttualeSfondo1.LayoutParameters.Height = coloreAttualeSfondo1.LayoutParameters.Width;
            // The swatch shows the current scan colour; ShowDialogColorAlert repaints it when a
            // new colour is chosen.
            coloreAttualeSfondo1.SetBackgroundColor(Scansione.scansioneAttiva.coloreScan);

            TextView lblColoreSfondo = (TextView)FindViewById(Resource.Id.lblColoreSfondo); 
            DialogUtils.InitializeHeadFont(lblColoreSfondo, DialogUtils.dm.WidthPixels);
            lblColoreSfondo.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblColoreSfondo.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblColoreSfondo, line_colorSfondo);

            LinearLayout nascosto = (LinearLayout)FindViewById(Resource.Id.nascosto); 
            LinearLayout coloreAttualeSfondo2 = (LinearLayout)FindViewById(Resource.Id.line_cattuale2);
            coloreAttualeSfondo2.LayoutParameters.Width = (int)(lineOpzioni.LayoutParameters.Width * 0.21 * 0.4);
            coloreAttualeSfondo2.LayoutParameters.Height = coloreAttualeSfondo2.LayoutParameters.Width;
            // Second swatch for the selection colour, sized the same way as the first.
            coloreAttualeSfondo2.SetBackgroundColor(Scansione.scansioneAttiva.coloreSel);

            TextView lblColoreSfondo2 = (TextView)FindViewById(Resource.Id.lblColore2);
            DialogUtils.InitializeHeadFont(lblColoreSfondo2, DialogUtils.dm.WidthPixels);

            // Swatch 0 edits coloreScan and swatch 1 edits coloreSel; the number selects the field
            // in ShowDialogColorAlert.
            coloreAttualeSfondo1.Click += delegate
            {
                ShowDialogColorAlert(this, 0, coloreAttualeSfondo1);
            };
            coloreAttualeSfondo2.Click += delegate
            {
                ShowDialogColorAlert(this, 1, coloreAttualeSfondo2);
            };


            // Scan-time choices in seconds. Indices 2 to 52 hold 0.5 + (i-2)/10, so 0.5 to 5.5 in
            // steps of 0.1. The -1 entries at 0, 1, 53 and 54 show as blank rows, so the first and
            // last real values can still reach the middle of the five visible rows.
            float[] sizes = new float[55];
            sizes[0] = -1;
            for (int i = 2; i < 53; i++)
            {
                sizes[i] = 0.5f + (i - 2) / 10.0f;
            }
            sizes[54] = -1;
            sizes[53] = -1;
            sizes[1] = -1;

            // Touch-mode choices use the same layout with values 0.0 to 3.0 at indices 2 to 32 and
            // blank padding rows at 0, 1, 33 and 34.
            float[] sizeOfTouch = new float[35];
            sizeOfTouch[0] = -1;
            for (int i = 2; i < 33; i++)
            {
                sizeOfTouch[i] = 0.0f + (i - 2) / 10.0f;
            }
            sizeOfTouch[34] = -1;
            sizeOfTouch[33] = -1;
            sizeOfTouch[1] = -1;

            var line_sizes = (LinearLayout)FindViewById(Resource.Id.line_sizelist);

            line_sizes.LayoutParameters.Height = (int)(lineOpzioni.LayoutParameters.Height * 0.9);
            line_sizes.LayoutParameters.Width = (int)(lineOpzioni.LayoutParameters.Width * 0.21);

            TextView lblS = (TextView)FindViewById(Resource.Id.lblS);
            DialogUtils.InitializeHeadFont(lblS, DialogUtils.dm.WidthPixels);
            lblS.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblS.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.75);
            DialogUtils.initializeLabel(lblS, line_sizes);

            // 24% of the height shown as five rows: the row height passed to the adapter is the
            // list height divided by 5, for example 259 / 5 = 51 pixels.
            timelist = new DialogListView(this);
            timelist.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);
            timelist.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.24);

            timelist.Adapter = new TimeAdapter(this, Resource.Layout.RowTemplate, sizes, this, timelist.LayoutParameters.Height / 5);

            line_sizes.AddView(timelist);
            // Posted so the list has a size before scrolling. The target row is timescanMs/100 +
            // 2; for 1500 ms that is row 17.
            timelist.Post(delegate
            {
                timelist.SmoothScrollToPosition((Scansione.scansioneAttiva.timescanMs / 100 + 2));
            });


            // Touches reach the list's own scrolling only through this forward, so while
            // timelistTouchable is false the list does not respond to drags.
            timelist.Touch += delegate (object sender, View.TouchEventArgs e)
            {
                if (timelistTouchable)
                    timelist.OnTouchEvent(e.Event);
            };
            // When a scroll settles, the row under the list's vertical middle becomes the chosen
            // time; performClick clamps it past the blank padding and snaps it back to the centre.
            timelist.ScrollStateChanged += delegate (object sender, AbsListView.ScrollStateChangedEventArgs e)
            {
                if (timelistTouchable)
                    if (e.ScrollState == ScrollState.Idle)
                    {
                        RunOnUiThread(() => // così il click è più sicuro
                        {
                            // If no row lies at the middle point, PointToPosition returns -1 and
                            // performClick raises that to index 2, the first real value.
                            timelist.Invalidate();
                            ((TimeAdapter)timelist.Adapter).performClick(timelist.PointToPosition(0, timelist.LayoutParameters.Height / 2));
                        });
                    }
            };

            // The scroller does its own scrolling first. On finger lift or cancel the current
            // mode's labels are used as snap points, and the scan settings are switched to
            // whichever label the scroll position landed on.
            hs.Touch += delegate (object sender, View.TouchEventArgs e)
            {
                hs.OnTouchEvent(e.Event);
                if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel)
                {
                    // Every scanner stops before the mode changes, so a scan task never keeps
                    // running under settings it was not started with.
                    Scansione.StopAllScanner();

                    // Example: with labels of width W at Left 0, W and 2W, ScrollX below W/2
                    // selects the first, below 3W/2 the second, and below 5W/2 the third.
                    switch (Scansione.scansioneAttiva.tipo)
                    {
                        //Touch
                        case TipoScansione.NONE:
                        case TipoScansione.TOUCH:
                            // Touch family: the first label sets tipo NONE and turns the time
                            // picker back on, the second sets TOUCH and dims the picker. A scroll
                            // past the second midpoint changes nothing.
                            if (hs.ScrollX < lblsTouch[0].Left + (lblsTouch[0].Width / 2))
                            {
                                hs.SmoothScrollTo(lblsManuali[0].Left, 0);
                                Scansione.scansioneAttiva.tipo = TipoScansione.NONE;
                                line_time.Alpha = 1;
                                timelistTouchable = true;
                            }
                            else if (hs.ScrollX < lblsTouch[1].Left + (lblsTouch[1].Width / 2))
                            {
                                hs.SmoothScrollTo(lblsTouch[1].Left, 0);
                                Scansione.scansioneAttiva.tipo = TipoScansione.TOUCH;
                                line_time.Alpha = 0.5f;
                                timelistTouchable = false;
                            }
                            break;

                        //Automatiche
                        case TipoScansione.SEQUENTIAL:
                        // Sequential and row-column modes share a label set chosen by the manuale
                        // flag. The third label means row-column with colonne true, which scans
                        // columns instead of rows.
                        case TipoScansione.RIGACOLONNA:
                            //Manuali
                            if (Scansione.scansioneAttiva.manuale)
                            {
                                //Sequenziale
                                if (hs.ScrollX < lblsManuali[0].Left + (lblsManuali[0].Width / 2))
                                {
                                    // When ScrollX is past the third midpoint, none of the three
                                    // branches runs and tipo and colonne keep their values; the
                                    // cells are still rebuilt below.
                                    hs.SmoothScrollTo(lblsManuali[0].Left, 0);
                                    Scansione.scansioneAttiva.colonne = false;
                                    Scansione.scansioneAttiva.tipo = TipoScansione.SEQUENTIAL;
                                }
                                //Riga-Colonna
                                else if (hs.ScrollX < lblsManuali[1].Left + (lblsManuali[1].Width / 2))
                                {
                                    hs.SmoothScrollTo(lblsManuali[1].Left, 0);
                                    Scansione.scansioneAttiva.colonne = false;
                                    Scansione.scansioneAttiva.tipo = TipoScansione.RIGACOLONNA;
                                }
                                else if (hs.ScrollX < lblsManuali[2].Left + (lblsManuali[2].Width / 2))
                                {
                                    hs.SmoothScrollTo(lblsManuali[2].Left, 0);
                                    Scansione.scansioneAttiva.tipo = TipoScansione.RIGACOLONNA;
                                    Scansione.scansioneAttiva.colonne = true;
                                }
                                // Rebuilding the cells is needed because riassegnazioneId groups
                                // and numbers them differently for rows and columns; preparaCelle
                                // posts avviaScansione, which also restarts the scan.
                                gv.RemoveAllViews();
                                preparaCelle();
                            }
                            //Automatiche
                            else
                            {
                                //Sequenziale
                                if (hs.ScrollX < lblsAutomatiche[0].Left + (lblsAutomatiche[0].Width / 2))
                                {
                                    hs.SmoothScrollTo(lblsAutomatiche[0].Left, 0);
                                    Scansione.scansioneAttiva.colonne = false;
                                    Scansione.scansioneAttiva.tipo = TipoScansione.SEQUENTIAL;
                                }
                                //Riga-Colonna
                                else if (hs.ScrollX < lblsAutomatiche[1].Left + (lblsAutomatiche[1].Width / 2))
                                {
                                    hs.SmoothScrollTo(lblsAutomatiche[1].Left, 0);
                                    Scansione.scansioneAttiva.colonne = false;
                                    Scansione.scansioneAttiva.tipo = TipoScansione.RIGACOLONNA;
                                }
                                else if (hs.ScrollX < lblsAutomatiche[2].Left + (lblsAutomatiche[2].Width / 2))
                                {
                                    hs.SmoothScrollTo(lblsAutomatiche[2].Left, 0);
                                    Scansione.scansioneAttiva.tipo = TipoScansione.RIGACOLONNA;
                                    Scansione.scansioneAttiva.colonne = true;
                                }
                                gv.RemoveAllViews();
                                preparaCelle();
                            }
                            break;

                        //Oculari
                        case TipoScansione.EYETRACKER:
                            // The pointing task is stopped here as well as by StopAllScanner, so
                            // the old effect stops before a new one is chosen.
                            Scansione.StopAllScanner();

                            //se viene cliccato cambio manualmente il tipo, devo spegnere la scansione dell'oculare e va spento subito
                            if (Scansione.scansioneAttiva.selezioneOculare != null)
                                Scansione.scansioneAttiva.selezioneOculare.StopScan();

                            //struttura confini
                            if (hs.ScrollX < lblsOculare[0].Left + (lblsOculare[0].Width / 2))
                            {
                                // Four eye effects map to the four labels. The last branch is a
                                // catch-all, so any scroll past the third midpoint selects
                                // SELECTED.
                                Scansione.scansioneAttiva.oculare = EffettoOculare.SCANSIONE;
                                hs.SmoothScrollTo(lblsOculare[0].Left, 0);
                            }
                            //torta
                            else if (hs.ScrollX < lblsOculare[1].Left + (lblsOculare[1].Width / 2))
                            {
                                Scansione.scansioneAttiva.oculare = EffettoOculare.TORTA;
                                hs.SmoothScrollTo(lblsOculare[1].Left, 0);
                            }
                            //puntino ingrandimento
                            else if (hs.ScrollX < lblsOculare[2].Left + (lblsOculare[2].Width / 2))
                            {
                                Scansione.scansioneAttiva.oculare = EffettoOculare.SELECTING;
                                hs.SmoothScrollTo(lblsOculare[2].Left, 0);
                            }
                            //puntino riduzione
                            else
                            {
                                Scansione.scansioneAttiva.oculare = EffettoOculare.SELECTED;
                                hs.SmoothScrollTo(lblsOculare[3].Left, 0);
                            }

                            // Restarts the pointing task with the new effect once it has been
                            // stored.
                            resetScan();
                            break;

                        default:
                            break;
                    }
                }
            };

            // Forward arrow moves one label right in the current family: NONE to TOUCH, SEQUENTIAL
            // to rows, rows to columns, and through the eye effects in order. TOUCH, columns and
            // SELECTED are the ends and stay put, although columns is rebuilt again.
            wFw.Click += delegate
            {
                Scansione.StopAllScanner();
                switch (Scansione.scansioneAttiva.tipo)
                {
                    case TipoScansione.NONE:
                        // Double touch turns off time editing: the picker is dimmed and ignores
                        // touches.
                        Scansione.scansioneAttiva.tipo = TipoScansione.TOUCH;
                        hs.SmoothScrollTo(lblsTouch[1].Left, 0);

                        line_time.Alpha = 0.5f;
                        timelistTouchable = false;
                        break;

                    case TipoScansione.TOUCH:
                        break;

                    //Sequenziale
                    case TipoScansione.SEQUENTIAL:
                        // Going from sequential to rows forces colonne false and rebuilds the
                        // cells, so riassegnazioneId groups them by row.
                        Scansione.scansioneAttiva.tipo = TipoScansione.RIGACOLONNA;

                        if (Scansione.scansioneAttiva.manuale)
                            hs.SmoothScrollTo(lblsManuali[1].Left, 0);
                        else
                            hs.SmoothScrollTo(lblsAutomatiche[1].Left, 0);

                        Scansione.scansioneAttiva.colonne = false;
                        gv.RemoveAllViews();
                        preparaCelle();
                        break;

                    //Riga-Colonna
                    case TipoScansione.RIGACOLONNA:
                        if (Scansione.scansioneAttiva.manuale)
                            hs.SmoothScrollTo(lblsManuali[2].Left, 0);
                        else
                            hs.SmoothScrollTo(lblsAutomatiche[2].Left, 0);

                        // From either rows or columns this sets columns. When columns is already
                        // selected it only rebuilds the same grouping.
                        Scansione.scansioneAttiva.colonne = true;
                        gv.RemoveAllViews();
                        preparaCelle();
                        break;

                    //Oculari
                    case TipoScansione.EYETRACKER:
                        //se viene cliccato cambio manualmente il tipo, devo spegnere la scansione dell'oculare e va spento subito
                        if (Scansione.scansioneAttiva.selezioneOculare != null)
                            Scansione.scansioneAttiva.selezioneOculare.StopScan();

                        //struttura confini
                        if (Scansione.scansioneAttiva.oculare == EffettoOculare.SCANSIONE)
                        {
                            // SCANSIONE moves to TORTA, TORTA to SELECTING and SELECTING to
                            // SELECTED; every step forward shows the pointer-size row.
                            line_simulaOculare.Visibility = ViewStates.Visible;
                            Scansione.scansioneAttiva.oculare = EffettoOculare.TORTA;
                            hs.SmoothScrollTo(lblsOculare[1].Left, 0);
                        }
                        //torta
                        else if (Scansione.scansioneAttiva.oculare == EffettoOculare.TORTA)
                        {
                            line_simulaOculare.Visibility = ViewStates.Visible;
                            Scansione.scansioneAttiva.oculare = EffettoOculare.SELECTING;
                            hs.SmoothScrollTo(lblsOculare[2].Left, 0);
                        }
                        //puntino ingrandimento
                        else if (Scansione.scansioneAttiva.oculare == EffettoOculare.SELECTING)
                        {
                            line_simulaOculare.Visibility = ViewStates.Visible;
                            Scansione.scansioneAttiva.oculare = EffettoOculare.SELECTED;
                            hs.SmoothScrollTo(lblsOculare[3].Left, 0);
                        }
                        break;

                    default:
                        break;
                }
            };
            // Back arrow is the mirror of the forward arrow: TOUCH returns to NONE, columns to
            // rows, rows to sequential, and the eye effects step back one at a time. Sequential
            // and SCANSIONE are the left ends.
            wBk.Click += delegate
            {
                Scansione.StopAllScanner();
                switch (Scansione.scansioneAttiva.tipo)
                {
                    //Touch
                    case TipoScansione.TOUCH:
                    case TipoScansione.NONE:
                        // Returning to single touch gives time editing back.
                        Scansione.scansioneAttiva.tipo = TipoScansione.NONE;
                        hs.SmoothScrollTo(lblsTouch[0].Left, 0);

                        line_time.Alpha = 1;
                        timelistTouchable = true;
                        break;

                    //Sequenziale
                    case TipoScansione.SEQUENTIAL:
                        break;

                    case TipoScansione.RIGACOLONNA:
                        // Within row-column mode, colonne picks the step back: columns go back to
                        // rows, rows go back to sequential.
                        if (Scansione.scansioneAttiva.colonne) //colonne
                        {
                            Scansione.scansioneAttiva.colonne = false;
                            Scansione.scansioneAttiva.tipo = TipoScansione.RIGACOLONNA;
                            if (Scansione.scansioneAttiva.manuale)
                                hs.SmoothScrollTo(lblsManuali[1].Left, 0);
                            else
                                hs.SmoothScrollTo(lblsAutomatiche[1].Left, 0);
                        }
                        else //righe
                        {
                            Scansione.scansioneAttiva.tipo = TipoScansione.SEQUENTIAL;
                            if (Scansione.scansioneAttiva.manuale)
                                hs.SmoothScrollTo(lblsManuali[0].Left, 0);
                            else
                                hs.SmoothScrollTo(lblsAutomatiche[0].Left, 0);
                        }
                        gv.RemoveAllViews();
                        preparaCelle();
                        break;

                    //Oculari
                    case TipoScansione.EYETRACKER:
                        //se viene cliccato cambio manualmente il tipo, devo spegnere la scansione dell'oculare e va spento subito
                        if (Scansione.scansioneAttiva.selezioneOculare != null)
                            Scansione.scansioneAttiva.selezioneOculare.StopScan();

                        //torta
                        if (Scansione.scansioneAttiva.oculare == EffettoOculare.TORTA)
                        {
                            // Only the step back to SCANSIONE hides the pointer-size row; the
                            // other eye effects keep it visible.
                            line_simulaOculare.Visibility = ViewStates.Gone;
                            Scansione.scansioneAttiva.oculare = EffettoOculare.SCANSIONE;
                            hs.SmoothScrollTo(lblsOculare[0].Left, 0);
                        }
                        //puntino ingrandimento
                        else if (Scansione.scansioneAttiva.oculare == EffettoOculare.SELECTING)
                        {
                            line_simulaOculare.Visibility = ViewStates.Visible;
                            Scansione.scansioneAttiva.oculare = EffettoOculare.TORTA;
                            hs.SmoothScrollTo(lblsOculare[1].Left, 0);
                        }
                        //puntino riduzione
                        else if (Scansione.scansioneAttiva.oculare == EffettoOculare.SELECTED)
                        {
                            line_simulaOculare.Visibility = ViewStates.Visible;
                            Scansione.scansioneAttiva.oculare = EffettoOculare.SELECTING;
                            hs.SmoothScrollTo(lblsOculare[2].Left, 0);
                        }

                        break;

                    default:
                        break;
                }
            };

            // Blocks panel. In touch mode its labels are relabelled for the touch-disable and
            // click-limit settings, and it is dimmed and made unclickable in eye-tracker mode.
            LinearLayout line_blocchi = (LinearLayout)FindViewById(Resource.Id.line_impBlocchi);
            line_blocchi.LayoutParameters.Height = (int)(lineOpzioni.LayoutParameters.Height * 0.9);
            line_blocchi.LayoutParameters.Width = (int)(lineOpzioni.LayoutParameters.Width * 0.23);

            TextView lblImp = (TextView)FindViewById(Resource.Id.lblImp);
            DialogUtils.InitializeHeadFont(lblImp, DialogUtils.dm.WidthPixels);
            lblImp.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblImp.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.75);
            DialogUtils.initializeLabel(lblImp, line_blocchi);

            TextView lblNumBlocchi = (TextView)FindViewById(Resource.Id.lblNumBlocchi);
            TextView lblNumero = (TextView)FindViewById(Resource.Id.lblNumero);
            lblNumero.Text = Scansione.scansioneAttiva.numeroBlocchi.ToString();
            DialogUtils.InitializeHeadFont(lblNumBlocchi, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblNumero, DialogUtils.dm.WidthPixels);

            LinearLayout line_numBlocchi = (LinearLayout)FindViewById(Resource.Id.line_numBlocchi);
            line_numBlocchi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.2);
            line_numBlocchi.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.15);

            // The counter is 70% of its strip's width minus 10% of the name strip's width; with a
            // 384-pixel strip and a 1036-pixel name strip that is (int)(268.8 - 103.6) = 165.
            lblNumero.LayoutParameters.Width = (int)(line_numBlocchi.LayoutParameters.Width * 0.7 - (line_nomi.LayoutParameters.Width * 0.1));
            // The shown number is "1" whenever blocks are off, even when numeroBlocchi is higher.
            if (Scansione.scansioneAttiva.blocchiAttivati)
                lblNumero.Text = Scansione.scansioneAttiva.numeroBlocchi.ToString();
            else
                lblNumero.Text = "1";
            Button menoBlocchi = (Button)FindViewById(Resource.Id.menoBlocchi);
            Button piuBlocchi = (Button)FindViewById(Resource.Id.piuBlocchi);
            CheckBox attivaBlocco = (CheckBox)FindViewById(Resource.Id.bloccoAttivo);

            // The count never goes below 1, and blocks count as active exactly when it is above 1.
            // For example, 2 becomes 1 and turns blocks off, while 3 becomes 2 and keeps them on.
            menoBlocchi.Click += delegate
            {
                Scansione.StopAllScanner();
                if (Scansione.scansioneAttiva.numeroBlocchi > 1)
                {
                    Scansione.scansioneAttiva.numeroBlocchi--;
                    lblNumero.Text = Scansione.scansioneAttiva.numeroBlocchi.ToString();
                }

                if (Scansione.scansioneAttiva.numeroBlocchi == 1)
                {
                    Scansione.scansioneAttiva.blocchiAttivati = false;
                    attivaBlocco.Checked = false;
                }
                else
                {
                    Scansione.scansioneAttiva.blocchiAttivati = true;
                    attivaBlocco.Checked = true;
                }

                // The scan restarts so the new block split takes effect on the preview at once.
                resetScan();
            };

            // Each press turns blocks on and adds one, so from 1 a single press gives two active
            // blocks.
            piuBlocchi.Click += delegate
            {
                Scansione.StopAllScanner();
                Scansione.scansioneAttiva.blocchiAttivati = true;
                attivaBlocco.Checked = true;
                Scansione.scansioneAttiva.numeroBlocchi++;
                lblNumero.Text = Scansione.scansioneAttiva.numeroBlocchi.ToString();
                resetScan();
            };

            menoBlocchi.LayoutParameters.Width = (int)(line_nomi.LayoutParameters.Height * 0.8);
            menoBlocchi.LayoutParameters.Height = (int)(line_nomi.LayoutParameters.Height * 0.8);
            piuBlocchi.LayoutParameters.Width = (int)(line_nomi.LayoutParameters.Height * 0.8);
            piuBlocchi.LayoutParameters.Height = (int)(line_nomi.LayoutParameters.Height * 0.8);

            LinearLayout line_impAltro = (LinearLayout)FindViewById(Resource.Id.line_impAltro);
            line_impAltro.LayoutParameters.Height = (int)(lineOpzioni.LayoutParameters.Height * 0.9);
            line_impAltro.LayoutParameters.Width = (int)(lineOpzioni.LayoutParameters.Width * 0.23);

            TextView lblAltro = (TextView)FindViewById(Resource.Id.lblAltro);
            DialogUtils.InitializeHeadFont(lblAltro, DialogUtils.dm.WidthPixels);
            lblAltro.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblAltro.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.75);
            DialogUtils.initializeLabel(lblAltro, line_impAltro);

            // Check-box text is 1/80 of the screen width in pixels, for example 24 px on a
            // 1920-pixel display.
            attivaBlocco.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
            attivaBlocco.Checked = Scansione.scansioneAttiva.blocchiAttivati;
            // attivaBlocco is visible only in touch mode; toggling it switches blocchiAttivati
            // without touching numeroBlocchi.
            attivaBlocco.CheckedChange += delegate
            {
                Scansione.scansioneAttiva.blocchiAttivati = attivaBlocco.Checked;
            };

            CheckBox riempi = (CheckBox)FindViewById(Resource.Id.riempi);
            riempi.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
            CheckBox ingrandisci = (CheckBox)FindViewById(Resource.Id.ingrandisci);
            ingrandisci.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
            CheckBox leggi = (CheckBox)FindViewById(Resource.Id.leggi);
            leggi.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);

            riempi.LayoutParameters.Height = (int)(line_impAltro.LayoutParameters.Height * 0.25);
            ingrandisci.LayoutParameters.Height = (int)(line_impAltro.LayoutParameters.Height * 0.25);
            leggi.LayoutParameters.Height = (int)(line_impAltro.LayoutParameters.Height * 0.25);

            // The three options start from the stored values, and each change writes straight back
            // into scansioneAttiva.
            riempi.Checked = Scansione.scansioneAttiva.riempiSfondo;
            ingrandisci.Checked = Scansione.scansioneAttiva.ingrandisciCella;
            leggi.Checked = Scansione.scansioneAttiva.leggiContenuto;

            riempi.CheckedChange += delegate
            {
                Scansione.scansioneAttiva.riempiSfondo = riempi.Checked;
            };
            ingrandisci.CheckedChange += delegate
            {
                Scansione.scansioneAttiva.ingrandisciCella = ingrandisci.Checked;
            };
            leggi.CheckedChange += delegate
            {
                Scansione.scansioneAttiva.leggiContenuto = leggi.Checked;
            };

            Base.Fonts.initializefonts(this);

            // The caller passes the structures folder as "Path" and the grid name as "Nome". The
            // grid file is read from Path/Griglie/Nome/Nome.dgr, for example /x/Griglie/g/g.dgr.
            var path = Intent.GetStringExtra("Path");
            var fileName = Intent.GetStringExtra("Nome");
            // Stored globally because preparaCelle builds background and image paths from
            // GrigliaUtils.pathStrutture.
            GrigliaUtils.pathStrutture = path;
            DialogUtils.CalcolaListaStili(GrigliaUtils.pathStrutture);

            griglia = Grid.Carica(path + "/Griglie/" + fileName + "/" + fileName + ".dgr", this);
            if (griglia != null)
            {
                // The preview keeps a 16:10 shape inside its box. The height is the box height
                // minus 2 and the width is 16/10 of that, shrunk to the row width minus 2 if it is
                // too wide; both are then rounded up to even. Example: a 379-pixel box gives 377
                // and 603, which become 378 and 604.
                int wXh = anteprime.LayoutParameters.Height - 2;
                int w = 16 * wXh / 10;
                if (w > line_principale.LayoutParameters.Width - 2)
                {
                    w = line_principale.LayoutParameters.Width - 2;
                    wXh = (int)(w * 10f / 16f);
                }
                if (w % 2 != 0)
                    w++;
                if (wXh % 2 != 0)
                    wXh++;
                gv = new GrigliaView(this);
                RelativeLayout.LayoutParams gridParams = new RelativeLayout.LayoutParams(w, wXh);
                gv.LayoutParameters = gridParams;
                // One percent of the preview height, used as the unit for insets and bank borders;
                // a 378-pixel preview gives 3.78.
                DialogUtils.rapportoDimensioni = (float)(gv.LayoutParameters.Height / 100f);
                anteprime.AddView(gv);
            }
            else
            {
                // Without a grid the screen cannot work, so it shows a toast and closes. The
                // return skips all wiring below, because every mode handler needs gv and griglia.
                Toast.MakeText(this, Resource.String.tMsgErrorLoadingStructure, ToastLength.Short).Show();
                Finish();
                return;
            }

            // The block check box only makes sense as the touch-disable switch, so it stays hidden
            // until line_touch shows it.
            attivaBlocco.Visibility = ViewStates.Gone;

            // Touch mode relabels the option panels for touch settings, hides all scan and sensor
            // controls, shows the touch labels, and puts the 0–3 s values in the time picker.
            line_touch.Click += delegate
            {
                Scansione.StopAllScanner();
                lblColore1.Text = Resources.GetString(Resource.String.vPreSel);
                lblS.Text = Resources.GetString(Resource.String.vPreSelTime);
                lblImp.Text = Resources.GetString(Resource.String.vTouchDisable);
                lblNumBlocchi.Text = Resources.GetString(Resource.String.vClickLimit);

                attivaBlocco.Visibility = ViewStates.Visible;
                line_simula.Visibility = ViewStates.Gone;
                linesensori.Visibility = ViewStates.Gone;
                line_p.Visibility = ViewStates.Gone;
                line_f.Visibility = ViewStates.Gone;
                line_simulaOculare.Visibility = ViewStates.Gone;
                line_play.Visibility = ViewStates.Gone;
                line_simulaManuale.Visibility = ViewStates.Gone;
                gestioneSensori.Visibility = ViewStates.Gone;

                nomi.RemoveAllViews();
                foreach (TextView lbl in lblsTouch)
                {
                    nomi.AddView(lbl);
                }

                line_time.Alpha = 1;
                timelist.Visibility = ViewStates.Visible;
                // A new adapter replaces the scan-time list; the middle row is applied right away,
                // so timescanMs takes a value from the 0–3 s range.
                timelist.Adapter = new TimeAdapter(this, Resource.Layout.RowTemplate, sizeOfTouch, this, timelist.LayoutParameters.Height / 5);

                ((TimeAdapter)timelist.Adapter).performClick(timelist.PointToPosition(0, timelist.LayoutParameters.Height / 2));

                line_blocchi.Alpha = 1;
                menoBlocchi.Clickable = true;
                piuBlocchi.Clickable = true;

                line_touch.Alpha = 1;
                line_auto.Alpha = 0.5f;
                line_manuale.Alpha = 0.5f;
                line_oculare.Alpha = 0.5f;
                // tipo and manuale are assigned after preparaCelle, but they are already in place
                // when the avviaScansione call that preparaCelle posts runs later; with NONE it
                // enables touch events.
                Scansione.scansioneAttiva.colonne = false;
                gv.RemoveAllViews();
                preparaCelle();
                Scansione.scansioneAttiva.tipo = TipoScansione.NONE;
                Scansione.scansioneAttiva.manuale = false;
                hs.SmoothScrollTo(lblsTouch[0].Left, 0);
            };

            // Manual mode hides the time picker and disables its touches, because manual scans
            // advance on sensor presses. It shows the sensor cross and the sensor-management
            // button and starts with sequential manual.
            line_manuale.Click += delegate
            {
                lblColore1.Text = Resources.GetString(Resource.String.vScan);
                lblS.Text = Resources.GetString(Resource.String.vScanTime);
                lblImp.Text = Resources.GetString(Resource.String.vBlocks);
                lblNumBlocchi.Text = Resources.GetString(Resource.String.vBlocksNumber);

                // A count of 1 means no blocks, so blocks are turned off while the count keeps its
                // value.
                if (Scansione.scansioneAttiva.numeroBlocchi == 1)
                    Scansione.scansioneAttiva.blocchiAttivati = false;

                attivaBlocco.Visibility = ViewStates.Gone;
                line_simula.Visibility = ViewStates.Gone;
                linesensori.Visibility = ViewStates.Visible;
                line_p.Visibility = ViewStates.Gone;
                line_f.Visibility = ViewStates.Gone;
                line_simulaOculare.Visibility = ViewStates.Gone;
                line_play.Visibility = ViewStates.Visible;
                line_nomi.Visibility = ViewStates.Visible;
                line_simulaManuale.Visibility = ViewStates.Visible;
                gestioneSensori.Visibility = ViewStates.Visible;

                line_blocchi.Alpha = 1;
                menoBlocchi.Clickable = true;
                piuBlocchi.Clickable = true;

                line_time.Alpha = 0.5f;
                timelist.Focusable = false;
                timelistTouchable = false;

                nomi.RemoveAllViews();
                foreach (TextView lbl in lblsManuali)
                {
                    nomi.AddView(lbl);
                }

                // Invisible rather than Gone, so the picker still takes its space and the options
                // row keeps its layout.
                timelist.Visibility = ViewStates.Invisible;

                line_touch.Alpha = 0.5f;
                line_auto.Alpha = 0.5f;
                line_manuale.Alpha = 1;
                line_oculare.Alpha = 0.5f;
                Scansione.StopAllScanner();
                Scansione.scansioneAttiva.colonne = false;
                gv.RemoveAllViews();
                preparaCelle();
                // Set after preparaCelle, so the posted avviaScansione starts a manual sequential
                // task.
                Scansione.scansioneAttiva.tipo = TipoScansione.SEQUENTIAL;
                Scansione.scansioneAttiva.manuale = true;
                hs.SmoothScrollTo(lblsManuali[0].Left, 0);
            };

            // Automatic mode puts the 0.5–5.5 s values back, turns the picker on, shows the
            // simulated-sensor button and play/stop, and starts with automatic sequential.
            line_auto.Click += delegate
            {
                lblColore1.Text = Resources.GetString(Resource.String.vScan);
                lblS.Text = Resources.GetString(Resource.String.vScanTime);
                lblImp.Text = Resources.GetString(Resource.String.vBlocks);
                lblNumBlocchi.Text = Resources.GetString(Resource.String.vBlocksNumber);

                // The swap is needed when coming from touch mode, whose adapter holds the 0–3 s
                // values; the middle row is applied to timescanMs at once.
                timelist.Adapter = new TimeAdapter(this, Resource.Layout.RowTemplate, sizes, this, timelist.LayoutParameters.Height / 5);

                ((TimeAdapter)timelist.Adapter).performClick(timelist.PointToPosition(0, timelist.LayoutParameters.Height / 2));
                if (Scansione.scansioneAttiva.numeroBlocchi == 1)
                    Scansione.scansioneAttiva.blocchiAttivati = false;

                attivaBlocco.Visibility = ViewStates.Gone;
                line_simula.Visibility = ViewStates.Visible;
                line_p.Visibility = ViewStates.Visible;
                line_f.Visibility = ViewStates.Visible;
                line_simulaOculare.Visibility = ViewStates.Gone;
                linesensori.Visibility = ViewStates.Visible;
                line_play.Visibility = ViewStates.Visible;
                line_simulaManuale.Visibility = ViewStates.Gone;
                gestioneSensori.Visibility = ViewStates.Gone;

                line_blocchi.Alpha = 1;
                menoBlocchi.Clickable = true;
                piuBlocchi.Clickable = true;

                line_time.Alpha = 1;
                timelistTouchable = true;
                timelist.Visibility = ViewStates.Visible;

                nomi.RemoveAllViews();
                foreach (TextView lbl in lblsAutomatiche)
                {
                    nomi.AddView(lbl);
                }

                line_touch.Alpha = 0.5f;
                line_auto.Alpha = 1;
                line_manuale.Alpha = 0.5f;
                line_oculare.Alpha = 0.5f;
                Scansione.StopAllScanner();
                Scansione.scansioneAttiva.colonne = false;
                gv.RemoveAllViews();
                preparaCelle();
                Scansione.scansioneAttiva.tipo = TipoScansione.SEQUENTIAL;
                Scansione.scansioneAttiva.manuale = false;
                hs.SmoothScrollTo(lblsAutomatiche[0].Left, 0);
            };

            // Eye-tracker mode resets the main row and preview heights, fits the preview again,
            // and replaces the cells with a single full-size target that the pointing task uses.
            line_oculare.Click += delegate
            {
                line_principale.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.39);
                anteprime.LayoutParameters.Height = (int)(line_principale.LayoutParameters.Height * 0.9);
                lblColore1.Text = Resources.GetString(Resource.String.vScan);
                lblS.Text = Resources.GetString(Resource.String.vScanTime);
                lblImp.Text = Resources.GetString(Resource.String.vBlocks);
                lblNumBlocchi.Text = Resources.GetString(Resource.String.vBlocksNumber);

                timelist.Visibility = ViewStates.Visible;
                timelist.Adapter = new TimeAdapter(this, Resource.Layout.RowTemplate, sizes, this, timelist.LayoutParameters.Height / 5);
                ((TimeAdapter)timelist.Adapter).performClick(timelist.PointToPosition(0, timelist.LayoutParameters.Height / 2));
                if (Scansione.scansioneAttiva.numeroBlocchi == 1)
                    Scansione.scansioneAttiva.blocchiAttivati = false;

                attivaBlocco.Visibility = ViewStates.Gone;

                // Same 16:10 fit as in OnCreate, but here the width limit is the preview box's
                // width minus 2 instead of the main row's width.
                int wXh = anteprime.LayoutParameters.Height - 2;
                int w = 16 * wXh / 10;
                if (w > anteprime.LayoutParameters.Width - 2)
                {
                    w = anteprime.LayoutParameters.Width - 2;
                    wXh = (int)(w * 10f / 16f);
                }
                if (w % 2 != 0)
                    w++;
                if (wXh % 2 != 0)
                    wXh++;
                gv.LayoutParameters.Width = w;
                gv.LayoutParameters.Height = wXh;

                line_play.Visibility = ViewStates.Visible;
                line_simula.Visibility = ViewStates.Gone;
                line_p.Visibility = ViewStates.Visible;
                line_f.Visibility = ViewStates.Visible;
                line_simulaOculare.Visibility = ViewStates.Visible;
                linesensori.Visibility = ViewStates.Visible;
                line_simulaManuale.Visibility = ViewStates.Gone;
                gestioneSensori.Visibility = ViewStates.Gone;

                // Blocks do not apply to the pointing effects, so the panel is dimmed and its
                // buttons stop reacting.
                line_blocchi.Alpha = 0.5f;
                line_time.Alpha = 1;
                timelistTouchable = true;
                menoBlocchi.Clickable = false;
                piuBlocchi.Clickable = false;

                nomi.RemoveAllViews();
                foreach (TextView lbl in lblsOculare)
                {
                    nomi.AddView(lbl);
                }
                // Uses the numeric value of scansioneAttiva.oculare as an index into lblsOculare.
                // Any value outside 0–3 would throw ArgumentOutOfRangeException.
                hs.ScrollTo(lblsOculare[(int)Scansione.scansioneAttiva.oculare].Left, 0);

                line_touch.Alpha = 0.5f;
                line_auto.Alpha = 0.5f;
                line_manuale.Alpha = 0.5f;
                line_oculare.Alpha = 1;
                timelist.Focusable = true;
                Scansione.StopAllScanner();
                Scansione.scansioneAttiva.colonne = false;
                Scansione.scansioneAttiva.manuale = false;
                Scansione.scansioneAttiva.tipo = TipoScansione.EYETRACKER;

                // The preview holds a single ScanView. The first wrapper made by preparaCelle is
                // reused with its first cell when one exists; otherwise an empty wrapper and cell
                // are created.
                gv.RemoveAllViews();
                ScanView s;
                CellaView c;
                if (Scansione.scansioneAttiva.scanViews.Count > 0)
                {
                    s = Scansione.scansioneAttiva.scanViews[0];
                    c = (CellaView)s.GetChildAt(0);
                    // The target is inset by 3% of the preview height on each side; a 378-pixel
                    // preview gives (int)22.68 = 22 pixels less in each dimension and an offset of
                    // 11.34 pixels.
                    s.LayoutParameters.Width = gv.LayoutParameters.Width - (int)(DialogUtils.rapportoDimensioni * 6);
                    s.LayoutParameters.Height = gv.LayoutParameters.Height - (int)(DialogUtils.rapportoDimensioni * 6);
                }
                else
                {
                    s = new ScanView(this);
                    s.LayoutParameters = new ViewGroup.LayoutParams(gv.LayoutParameters.Width - (int)(DialogUtils.rapportoDimensioni * 6), gv.LayoutParameters.Height - (int)(DialogUtils.rapportoDimensioni * 6));
                    c = new CellaView(this);
                    s.AddView(c);
                }

                s.SetX(DialogUtils.rapportoDimensioni * 3);
                s.SetY(DialogUtils.rapportoDimensioni * 3);
                // The inner cell is 2% of the preview height smaller than its wrapper in both
                // dimensions.
                c.LayoutParameters = new RelativeLayout.LayoutParams(s.LayoutParameters.Width - (int)(DialogUtils.rapportoDimensioni * 2), s.LayoutParameters.Height - (int)(DialogUtils.rapportoDimensioni * 2));
                gv.AddView(s);
                // resetScan is posted so it runs after the target is laid out. It starts the
                // pointing task only when scanViews already has an entry.
                s.Post(delegate
                {
                    resetScan();
                });
            };

            // Done stops scanning, saves the edited parameters, and closes the screen.
            line_fatto.Click += delegate
            {
                Scansione.StopAllScanner();
                Scansione.scansioneAttiva.salvaNuovaScansione();
                DActivityManager.removeActivity();
                Finish();
            };

            // Back drops the edits by putting the parametriTmp object back as the active
            // parameters.
            line_indietro.Click += delegate
            {
                Scansione.StopAllScanner();
                Scansione.scansioneAttiva = parametriTmp;
                DActivityManager.removeActivity();
                Finish();
            };

            line_chiudi.Click += delegate
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle),
                        Resources.GetString(Resource.String.alertMsgExit), true, res =>
                        {
                            if (res == Result.Ok)
                                DActivityManager.close();
                        }, this);

            };
            // Runs after the first layout pass, when label Left positions and view sizes are
            // known. It brings the screen back to the saved mode by clicking the matching mode
            // button or scrolling to the matching label.
            body.Post(delegate
            {
                // comincio con touch e attivo le impostazioni generali
                if (Scansione.scansioneAttiva.tipo == TipoScansione.NONE || Scansione.scansioneAttiva.tipo == TipoScansione.TOUCH)
                {
                    line_touch.CallOnClick();
                }//ripristina stati dei bottoni
                else
                {
                    if (Scansione.scansioneAttiva.tipo == TipoScansione.EYETRACKER)
                    {
                        // Cells are built first so that scanViews is filled when line_oculare
                        // reuses its first wrapper.
                        preparaCelle();
                        line_oculare.CallOnClick();

                        // Posted again because line_oculare has just swapped the labels in nomi,
                        // and their Left values are only correct after the next layout.
                        hs.Post(delegate
                        {
                            switch (Scansione.scansioneAttiva.oculare)
                            {
                                case EffettoOculare.SCANSIONE:
                                    hs.SmoothScrollTo(lblsOculare[0].Left, 0);
                                    break;
                                case EffettoOculare.TORTA:
                                    hs.SmoothScrollTo(lblsOculare[1].Left, 0);
                                    break;
                                case EffettoOculare.SELECTING:
                                    hs.SmoothScrollTo(lblsOculare[2].Left, 0);
                                    break;
                                case EffettoOculare.SELECTED:
                                    hs.SmoothScrollTo(lblsOculare[3].Left, 0);
                                    break;
                                default:
                                    break;
                            }


                        });
                    }
                    else if (Scansione.scansioneAttiva.manuale)
                    {
                        // Clicking line_manuale resets tipo to SEQUENTIAL and colonne to false.
                        // Its preparaCelle posts an avviaScansione that runs after that reset, and
                        // the scroll below uses the reset values too.
                        preparaCelle();
                        line_manuale.CallOnClick();

                        hs.Post(delegate
                        {
                            switch (Scansione.scansioneAttiva.tipo)
                            {
                                case TipoScansione.SEQUENTIAL:
                                    hs.SmoothScrollTo(lblsManuali[0].Left, 0);
                                    break;
                                case TipoScansione.RIGACOLONNA:
                                    if (Scansione.scansioneAttiva.colonne)
                                        hs.SmoothScrollTo(lblsManuali[2].Left, 0);
                                    else
                                        hs.SmoothScrollTo(lblsManuali[1].Left, 0);
                                    break;
                                default:
                                    break;
                            }
                        });

                    }
                    else
                    {
                        // Automatic mode needs no mode click, because the automatic labels have
                        // been in nomi since creation; only the cells and the scroll position are
                        // restored.
                        preparaCelle();

                        switch (Scansione.scansioneAttiva.tipo)
                        {
                            case TipoScansione.SEQUENTIAL:
                                hs.SmoothScrollTo(lblsAutomatiche[0].Left, 0);
                                break;
                            case TipoScansione.RIGACOLONNA:
                                if (Scansione.scansioneAttiva.colonne)
                                    hs.SmoothScrollTo(lblsAutomatiche[2].Left, 0);
                                else
                                    hs.SmoothScrollTo(lblsAutomatiche[1].Left, 0);
                                break;
                            default:
                                break;
                        }
                    }
                }

            });
        }

        public void OnInit(OperationResult status)
        {
            if (status.Equals(OperationResult.Success))
            {
            }
        }

        /// <summary>
        /// Restarts the scan for the current mode: NONE and TOUCH do nothing, and the scan modes
        /// choose a task from manuale and blocchiAttivati. Manual tasks are only constructed,
        /// automatic ones are also executed, and nothing starts while scanViews is empty.
        /// </summary>
        public void resetScan()
        {
            switch ((int)Scansione.scansioneAttiva.tipo) //libero, righe, colonne, sequenziale, eyetracker
            {
                case (int)TipoScansione.NONE:
                case (int)TipoScansione.TOUCH:
                    break;

                case (int)TipoScansione.SEQUENTIAL: //sequenziale
                    // Without braces the first else-if belongs to the manuale test: manual picks
                    // the blocks or plain manual task, and automatic picks the single-block or
                    // block task.
                    if (Scansione.scansioneAttiva.scanViews.Count > 0) //esiste una scansione
                        if (Scansione.scansioneAttiva.manuale) //manuale
                            if (Scansione.scansioneAttiva.blocchiAttivati)
                                new Scansione.ScansioneSequenzialeABlocchiTaskM(this, 0);
                            else
                                new Scansione.ScansioneSequenzialeTaskM(this, 0);
                        else if (!Scansione.scansioneAttiva.blocchiAttivati) //singolo blocco
                            new Scansione.ScansioneSequenzialeTask(this, 0, 0).Execute();
                        else //blocchi 
                            new Scansione.ScansioneSequenzialeABlocchiTask(this, 0).Execute();
                    break;

                case (int)TipoScansione.RIGACOLONNA: //riga colonna
                    if (Scansione.scansioneAttiva.scanViews.Count > 0)
                        if (Scansione.scansioneAttiva.manuale)
                            if (!Scansione.scansioneAttiva.blocchiAttivati)
                                new Scansione.ScansioneRigheColonneTaskM(this, 0);
                            else
                                new Scansione.ScansioneRigheColonneABlocchiTaskM(this, 0);
                        else if (!Scansione.scansioneAttiva.blocchiAttivati)
                            new Scansione.ScansioneRigheColonneTask(this, 0).Execute();
                        else
                            new Scansione.ScansioneRigheColonneABlocchiTask(this, 0).Execute();
                    break;

                case (int)TipoScansione.EYETRACKER: //eyetracker
                    if (Scansione.scansioneAttiva.scanViews.Count > 0)
                    {
                        // The pointing task is bound to the ID of the first cell inside the first
                        // wrapper.
                        CellaView c = (CellaView)((ViewGroup)Scansione.scansioneAttiva.scanViews[0]).GetChildAt(0);
                        if (Scansione.scansioneAttiva.selezioneOculare != null)
                        {
                            // An existing pointing task is stopped and cancelled before the new
                            // one replaces it, so only one task drives the target.
                            Scansione.scansioneAttiva.selezioneOculare.StopScan();
                            Scansione.scansioneAttiva.selezioneOculare.Cancel(true);
                            Scansione.scansioneAttiva.selezioneOculare = new Scansione.SelezioneAPuntamentoTask(this, c.ID);
                            Scansione.scansioneAttiva.selezioneOculare.Execute();
                        }
                        else
                        {
                            if (Scansione.scansioneAttiva.selezioneOculare == null)
                            {
                                Scansione.scansioneAttiva.selezioneOculare = new Scansione.SelezioneAPuntamentoTask(this, c.ID);
                                Scansione.scansioneAttiva.selezioneOculare.Execute();
                            }

                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the preview from scratch: sizes gv, applies the grid background, creates a view
        /// for every cell, wraps the scannable generic cells in ScanViews recorded in scanViews,
        /// adds bank views for other cell types, and posts avviaScansione to start the scan.
        /// </summary>
        public void preparaCelle()
        {
            // A new list each time, so wrappers from a previous build are never scanned.
            Scansione.scansioneAttiva.scanViews = new List<ScanView>();

            //calcolo anteprime delle celle
            int w, wXh;
            wXh = anteprime.LayoutParameters.Height - 2;
            w = 16 * wXh / 10;
            if (w > anteprime.LayoutParameters.Width - 2)
            {
                w = anteprime.LayoutParameters.Width - 2;
                wXh = (int)(w * 10f / 16f);
            }
            if (w % 2 != 0)
                w++;
            if (wXh % 2 != 0)
                wXh++;
            gv.LayoutParameters.Width = w;
            gv.LayoutParameters.Height = wXh;
            // Recomputed from the final even height, so insets used later match the current
            // preview.
            DialogUtils.rapportoDimensioni = (float)(wXh / 100f);

            //setto griglia
            if (griglia.pathBackground != null && griglia.pathBackground != "")
            {
                // Background path is pathStrutture/Griglie/name/Immagini/pathBackground; with a
                // null or empty pathBackground, gv.sfondoPath keeps whatever value it already had.
                gv.sfondoPath = GrigliaUtils.pathStrutture + "/Griglie/" + griglia.name + "/Immagini/" + griglia.pathBackground;
            }
            gv.backColor1 = new Color(griglia.backColor);
            gv.estendi = griglia.backgroundExtend;
            gv.mantieniProporzioni = griglia.backgroundProportion;
            gv.primoDisegno = true;
            // Refilled with every cell view, scannable or not; riassegnazioneId reads this list.
            griglia.viewCelle = new List<CellaView>();

            foreach (Cell c in griglia.cells)
            {
                CellaView cv = c.SerializableCellaToCella(this, griglia.name);
                cv.rimpiazzaSalto(null);
                // Column and row sizes in pixels. Example: a 604-pixel width over 8 columns gives
                // 75.5, so each cell gets 75 pixels per column.
                float a = ((float)gv.LayoutParameters.Width / (float)griglia.columns);
                float b = ((float)gv.LayoutParameters.Height / (float)griglia.rows);

                // Pixels left over after whole columns: 604 - 75*8 = 4. On the vertical axis, 378
                // over 6 rows divides exactly, leaving 0.
                float wR = (float)gv.LayoutParameters.Width - (float)Math.Truncate(a) * (float)griglia.columns;
                float hR = (float)gv.LayoutParameters.Height - (float)Math.Truncate(b) * (float)griglia.rows;

                // The fractional part times the count gives the leftover pixels again (0.5*8 = 4).
                // It is shared out by column span, so a 2-column cell gets 2*75 + 4*2/8 = 151
                // pixels.
                int WG = (int)Math.Truncate((a - Math.Truncate(a)) * griglia.columns);
                int HG = (int)Math.Truncate((b - Math.Truncate(b)) * griglia.rows);

                // Cell size is its span in grid units (Ultimo - Primo + 1) times the whole cell
                // size, plus its integer share of the leftover pixels.
                cv.LayoutParameters = new ViewGroup.LayoutParams(((cv.Ultimo.X - cv.Primo.X + 1) * (int)Math.Truncate(a) + WG * (cv.Ultimo.X - cv.Primo.X + 1) / griglia.columns), ((cv.Ultimo.Y - cv.Primo.Y + 1) * (int)Math.Truncate(b) + HG * (cv.Ultimo.Y - cv.Primo.Y + 1) / griglia.rows));

                cv.cellaIn = CellaIn.Scansione;

                ScanView s = new ScanView(this);
                // Scannable generic cells are placed through their ScanView wrapper, and the cell
                // sits inside it. Every other cell is placed directly on gv.
                if (cv.scansionabile && cv.tipo == TipoCella.Generica)
                {
                    s.LayoutParameters = new ViewGroup.LayoutParams(((cv.Ultimo.X - cv.Primo.X + 1) * (int)Math.Truncate(a) + WG * (cv.Ultimo.X - cv.Primo.X + 1) / griglia.columns), ((cv.Ultimo.Y - cv.Primo.Y + 1) * (int)Math.Truncate(b) + HG * (cv.Ultimo.Y - cv.Primo.Y + 1) / griglia.rows));
                    s.SetGravity(GravityFlags.Center);
                    s.SetVerticalGravity(GravityFlags.CenterVertical);
                    // The left edge is Primo.X times the column width including its leftover
                    // share: column 2 gives 2*(75 + 4/8) = 151, which matches the 151-pixel width
                    // of a cell starting at 0.
                    s.SetX(cv.Primo.X * ((int)Math.Truncate(a) + wR / griglia.columns));
                    s.SetY(cv.Primo.Y * ((int)Math.Truncate(b) + hR / griglia.rows));
                }
                else
                {
                    cv.SetX(cv.Primo.X * ((int)Math.Truncate(a) + wR / griglia.columns));
                    cv.SetY(cv.Primo.Y * ((int)Math.Truncate(b) + hR / griglia.rows));
                }

                // A picture named after the cell ID is looked for at
                // pathStrutture/name/Immagini/ID.jpg; unlike the background path, this one has no
                // Griglie segment.
                if (System.IO.File.Exists(GrigliaUtils.pathStrutture + "/" + griglia.name + "/Immagini/" + cv.ID + ".jpg"))
                {
                    cv.pathImmagine = GrigliaUtils.pathStrutture + "/" + griglia.name + "/Immagini/" + cv.ID + ".jpg";
                    cv.primoDisegno = true;
                }

                if (cv.scansionabile && cv.tipo == TipoCella.Generica)
                {
                    s.AddView(cv);
                    // The wrapper takes the cell's current ID, so riassegnazioneId can find each
                    // wrapper again before it renumbers the cells.
                    s.Id = cv.ID;
                    gv.AddView(s);
                    Scansione.scansioneAttiva.scanViews.Add(s);
                }
                else
                    gv.AddView(cv);

                // Every cell is recorded, but riassegnazioneId uses only the scannable generic
                // ones.
                griglia.viewCelle.Add(cv);

                //banco
                if (cv.tipo != TipoCella.Generica)
                {
                    //calcolo del padding
                    int paddingL = (int)(DialogUtils.rapportoDimensioni * 2.5f);
                    // Bank border width is 1% of the preview height, rounded up to even; 3.78
                    // truncates to 3 and becomes 4.
                    int ocupL = (int)(DialogUtils.rapportoDimensioni * 1f);
                    if (ocupL % 2 != 0)
                        ocupL++;

                    // Each non-generic type adds its own bank view over the cell; the types are
                    // checked one after another, so a cell gets at most one bank view.
                    if (cv.tipo == TipoCella.BancoTesti)
                    {
                        BancoTestiView banco = new BancoTestiView(this, cv, ocupL);
                        banco.Focusable = false;
                        banco.Click += delegate
                        {
                        };
                        banco.Touch += delegate
                        {
                        };
                        gv.AddView(banco);
                    }
                    if (cv.tipo == TipoCella.BancoSimboli)
                    {
                        BancoSimboliView banco = new BancoSimboliView(this, cv, ocupL);
                        banco.Focusable = false;
                        banco.Click += delegate
                        {
                        };
                        gv.AddView(banco);
                    }
                    if (cv.tipo == TipoCella.BancoCalcoli)
                    {
                        BancoCalcoliView banco = new BancoCalcoliView(this, cv, ocupL);
                        banco.Focusable = false;
                        banco.Click += delegate
                        {
                        };
                        gv.AddView(banco);
                    }
                    if (cv.tipo == TipoCella.Multimediale)
                    {
                        BancoMultimediaView banco = new BancoMultimediaView(this, cv, ocupL);
                        banco.Click += delegate
                        {

                        };
                        gv.AddView(banco);
                    }
                }
            }

            // Posting lets gv lay out the new children before the scan starts. It also means any
            // mode fields set right after preparaCelle returns are already in place when
            // avviaScansione runs.
            gv.Post(avviaScansione);
        }

        /// <summary>
        /// Builds scan groups (rows, or columns when colonne is set) from the scannable generic
        /// cells, sorts them, renumbers the cell IDs 0, 1, 2… in scan order, and rebuilds scanViews
        /// in that order. It returns false when no wrapper matched, and it must follow
        /// preparaCelle, because wrappers are matched by the old cell IDs.
        /// </summary>
        public bool riassegnazioneId()
        {
            List<CellaView> celle = new List<CellaView>();
            foreach (CellaView c in griglia.viewCelle)
            {
                if (c.scansionabile && c.tipo == TipoCella.Generica)
                    celle.Add(c);
            }

            Scansione.scansioneAttiva.righeColonne = new List<List<CellaView>>();
            // The seed of each group is the topmost cell (leftmost in column mode), preferring the
            // taller (wider) one on a tie, so a tall cell can collect the cells beside it.
            CellaView c1 = findFirst(celle);
            if (c1 == null)
                return false;

            while (celle.Count > 0)
            {
                List<CellaView> list = new List<CellaView>();
                List<CellaView> riga = new List<CellaView>();
                riga.Add(c1);
                celle.Remove(c1);
                // Candidates are the remaining cells whose whole vertical span lies inside the
                // seed's span; in column mode the horizontal span is used.
                if (!Scansione.scansioneAttiva.colonne)
                {
                    foreach (CellaView c in celle)
                    {
                        if (c.Primo.Y >= c1.Primo.Y && c.Ultimo.Y <= c1.Ultimo.Y)
                            list.Add(c);
                    }
                }
                else
                {
                    foreach (CellaView c in celle)
                    {
                        if (c.Primo.X >= c1.Primo.X && c.Ultimo.X <= c1.Ultimo.X)
                            list.Add(c);
                    }
                }

                List<CellaView> rimuovere = new List<CellaView>();
                if (!Scansione.scansioneAttiva.colonne)
                {
                    foreach (CellaView c in list)
                    {
                        foreach (CellaView c2 in list)
                        {
                            // A candidate is dropped when it lies entirely below another candidate
                            // and overlaps it horizontally, so only the top layer beside a tall
                            // seed joins the row. Example: A covers rows 0–1 in column 0, B is at
                            // (1,0) and C at (1,1); C sits under B, so the row is A and B, and C
                            // starts the next row.
                            if (c2.Primo.Y > c.Ultimo.Y && ((c2.Primo.X >= c.Primo.X && c2.Primo.X <= c.Ultimo.X) || (c2.Ultimo.X >= c.Primo.X && c2.Ultimo.X <= c.Ultimo.X) || (c2.Primo.X <= c.Primo.X && c2.Ultimo.X >= c.Ultimo.X)))
                                rimuovere.Add(c2);
                        }
                    }
                }
                else
                {
                    foreach (CellaView c in list)
                    {
                        foreach (CellaView c2 in list)
                        {
                            if (c2.Primo.X > c.Ultimo.X && ((c2.Primo.Y >= c.Primo.Y && c2.Primo.Y <= c.Ultimo.Y) || (c2.Ultimo.Y >= c.Primo.Y && c2.Ultimo.Y <= c.Ultimo.Y) || (c2.Primo.Y <= c.Primo.Y && c2.Ultimo.Y >= c.Ultimo.Y)))
                                rimuovere.Add(c2);
                        }
                    }
                }

                foreach (CellaView c in rimuovere)
                    list.Remove(c);

                foreach (CellaView c in list)
                    riga.Add(c);

                // Every member leaves the pool, so each cell belongs to exactly one group and the
                // loop ends when the pool is empty.
                foreach (CellaView c in riga)
                    celle.Remove(c);

                Scansione.scansioneAttiva.righeColonne.Add(riga);
                c1 = findFirst(celle);
            }

            int count = 0;
            List<List<CellaView>> righeColonne = new List<List<CellaView>>();
            if (!Scansione.scansioneAttiva.colonne)
            {
                // Groups are ordered by their seed's Primo.Y for rows, or Primo.X for columns.
                foreach (List<CellaView> c in Scansione.scansioneAttiva.righeColonne.OrderBy(c => c[0].Primo.Y).ToList())
                {
                    righeColonne.Add(c);
                }
            }
            else
            {
                foreach (List<CellaView> c in Scansione.scansioneAttiva.righeColonne.OrderBy(c => c[0].Primo.X).ToList())
                {
                    righeColonne.Add(c);
                }
            }
            Scansione.scansioneAttiva.righeColonne = righeColonne;

            List<ScanView> sv = new List<ScanView>();
            for (int j = 0; j < Scansione.scansioneAttiva.righeColonne.Count; j++)
            {
                if (!Scansione.scansioneAttiva.colonne)
                {
                    // Inside a group, cells run left to right (top to bottom for columns), and the
                    // counter runs across groups; in the example A gets 0, B 1 and C 2.
                    foreach (CellaView c in Scansione.scansioneAttiva.righeColonne[j].OrderBy(c => c.Primo.X).ToList())
                    {
                        // Each wrapper is collected by matching its Id with the cell's ID before
                        // the cell is renumbered, so scanViews ends up in scan order.
                        foreach (ScanView s in Scansione.scansioneAttiva.scanViews)
                            if (s.Id == c.ID)
                                sv.Add(s);
                        c.ID = count;
                        count++;
                    }
                }
                else
                {
                    foreach (CellaView c in Scansione.scansioneAttiva.righeColonne[j].OrderBy(c => c.Primo.Y).ToList())
                    {
                        foreach (ScanView s in Scansione.scansioneAttiva.scanViews)
                            if (s.Id == c.ID)
                                sv.Add(s);
                        c.ID = count;
                        count++;
                    }
                }
            }
            Scansione.scansioneAttiva.scanViews = sv;

            // False means no scannable generic cell matched a wrapper; avviaScansione then shows a
            // toast instead of starting a scan.
            if (Scansione.scansioneAttiva.scanViews.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns null for an empty list. Otherwise it returns the cell with the smallest Primo.Y
        /// (Primo.X in column mode), breaking ties by the larger span; if all are equal, the first
        /// cell in the list wins.
        /// </summary>
        public CellaView findFirst(List<CellaView> celle)
        {
            if (celle.Count > 0)
            {
                CellaView c = celle[0];
                foreach (CellaView cv in celle)
                {
                    if (!Scansione.scansioneAttiva.colonne)
                    {
                        if (cv.Primo.Y < c.Primo.Y || (cv.Primo.Y == c.Primo.Y && cv.Ultimo.Y - cv.Primo.Y > c.Ultimo.Y - c.Primo.Y))
                            c = cv;
                    }
                    else
                    {
                        if (cv.Primo.X < c.Primo.X || (cv.Primo.X == c.Primo.X && cv.Ultimo.X - cv.Primo.X > c.Ultimo.X - c.Primo.X))
                            c = cv;
                    }
                }

                return c;
            }
            else
                return null;
        }

        /// <summary>
        /// Clears the flag so that the next time this screen is created it does not reopen the
        /// sensor dialog by itself.
        /// </summary>
        public override void Finish()
        {
            Scansione.findingDevices = false;
            base.Finish();
        }

        /// <summary>
        /// Runs after preparaCelle's layout pass. It renumbers the cells, then starts the task for
        /// the current mode, using the same choice table as resetScan.
        /// </summary>
        private void avviaScansione()
        {
            if (riassegnazioneId())
            {
                switch ((int)Scansione.scansioneAttiva.tipo) //libero, righe, colonne, sequenziale, eyetracker
                {
                    case (int)TipoScansione.SEQUENTIAL: //sequenziale
                        if (Scansione.scansioneAttiva.manuale) //manuale
                            if (Scansione.scansioneAttiva.blocchiAttivati)
                                new Scansione.ScansioneSequenzialeABlocchiTaskM(this, 0);
                            else
                                new Scansione.ScansioneSequenzialeTaskM(this, 0);
                        else if (!Scansione.scansioneAttiva.blocchiAttivati) //singolo blocco
                            new Scansione.ScansioneSequenzialeTask(this, 0, 0).Execute();
                        else //blocchi 
                            new Scansione.ScansioneSequenzialeABlocchiTask(this, 0).Execute();
                        break;

                    case (int)TipoScansione.RIGACOLONNA: //riga colonna
                        if (Scansione.scansioneAttiva.manuale)
                            if (!Scansione.scansioneAttiva.blocchiAttivati)
                                new Scansione.ScansioneRigheColonneTaskM(this, 0);
                            else
                                new Scansione.ScansioneRigheColonneABlocchiTaskM(this, 0);
                        else if (!Scansione.scansioneAttiva.blocchiAttivati)
                            new Scansione.ScansioneRigheColonneTask(this, 0).Execute();
                        else
                            new Scansione.ScansioneRigheColonneABlocchiTask(this, 0).Execute();
                        break;

                    // Eye-tracker mode starts nothing here; line_oculare starts its pointing task
                    // through resetScan.
                    case (int)TipoScansione.EYETRACKER: //eyetracker
                        break;

                    default:
                        // NONE and TOUCH turn on touch selection instead of a timed scan.
                        Scansione.attivaEventiTouch(this);
                        break;
                }
            }
            else
            {
                // With no scannable generic cell no mode starts, touch mode included, and only
                // this toast appears.
                Toast.MakeText(this, Resource.String.tMsgErrorNoScanCell, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Shows the mapping dialog. With externalDevice true it binds keys from the first input
        /// device whose description contains "external"; with false it binds keys from any device
        /// and records them under the tablet's Build.Device name. Each key press fills a pending
        /// Sensore, and salva stores it through sostituisciSensore.
        /// </summary>
        private void ShowSensori(bool externalDevice)
        {
            var inflater = LayoutInflater.From(this);
            var view = inflater.Inflate(Resource.Layout.SensoriLayout, null);

            // The dialog is shown before its window content is replaced, because the window is
            // used for every FindViewById below.
            var doToClose = new AlertDialog.Builder(this).Create();
            doToClose.Show();

            var window = doToClose.Window;
            window.SetContentView(view);

            TextView title = (TextView)window.FindViewById(Resource.Id.title);
            DialogUtils.InitializeHeadFont(title, DialogUtils.dm.WidthPixels * 2);

            LinearLayout lineSensori = (LinearLayout)window.FindViewById(Resource.Id.lineSensori);
            lineSensori.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.8);
            lineSensori.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.6);

            TextView lblSensoreCollegato = (TextView)window.FindViewById(Resource.Id.lblsensorecollegato);
            LinearLayout lineB = (LinearLayout)window.FindViewById(Resource.Id.line_b);
            // Instruction line added to the dialog; its text tells the user which key to press
            // next.
            var carica = new TextView(this);
            carica.Gravity = GravityFlags.Center;
            carica.SetTextColor(Color.White);
            DialogUtils.InitializeHeadFont(carica, DialogUtils.dm.WidthPixels);
            lineSensori.AddView(carica);

            Button salva = (Button)window.FindViewById(Resource.Id.btnsalva);
            Button hardkey = (Button)window.FindViewById(Resource.Id.btnhardkey);
            Button btnClose = (Button)window.FindViewById(Resource.Id.btnclose);

            DialogUtils.initializeButtonFont(salva, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(hardkey, DialogUtils.dm.WidthPixels);
            // The save/continue button stays hidden until a key has been captured.
            salva.Visibility = ViewStates.Gone;

            btnClose.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
            btnClose.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);

            LinearLayout line_simulaManuale = (LinearLayout)window.FindViewById(Resource.Id.line_simulaManuale);
            line_simulaManuale.LayoutParameters.Height = (int)(lineSensori.LayoutParameters.Height * 0.9);
            line_simulaManuale.LayoutParameters.Width = (int)(lineSensori.LayoutParameters.Width * 0.7);

            LinearLayout line_centerpos = (LinearLayout)window.FindViewById(Resource.Id.line_centerpos);
            line_centerpos.LayoutParameters.Width = line_simulaManuale.LayoutParameters.Width;
            line_centerpos.LayoutParameters.Height = (int)(line_simulaManuale.LayoutParameters.Height * 0.33);

            LinearLayout line_top = (LinearLayout)window.FindViewById(Resource.Id.postop);
            Button btnSu = (Button)window.FindViewById(Resource.Id.btnsu);
            TextView lblSu = (TextView)window.FindViewById(Resource.Id.lblsu);
            DialogUtils.InitializeHeadFont(lblSu, DialogUtils.dm.WidthPixels);

            LinearLayout line_left = (LinearLayout)window.FindViewById(Resource.Id.posleft);
            Button btnSx = (Button)window.FindViewById(Resource.Id.btnleft);
            TextView lblSx = (TextView)window.FindViewById(Resource.Id.lblleft);
            DialogUtils.InitializeHeadFont(lblSx, DialogUtils.dm.WidthPixels);

            LinearLayout line_center = (LinearLayout)window.FindViewById(Resource.Id.poscenter);
            Button btnEsegui = (Button)window.FindViewById(Resource.Id.btnesegui);
            TextView lblEsegui = (TextView)window.FindViewById(Resource.Id.lblesegui);
            DialogUtils.InitializeHeadFont(lblEsegui, DialogUtils.dm.WidthPixels);

            LinearLayout line_right = (LinearLayout)window.FindViewById(Resource.Id.posright);
            Button btnDx = (Button)window.FindViewById(Resource.Id.btnright);
            TextView lblDx = (TextView)window.FindViewById(Resource.Id.lblright);
            DialogUtils.InitializeHeadFont(lblDx, DialogUtils.dm.WidthPixels);

            LinearLayout line_down = (LinearLayout)window.FindViewById(Resource.Id.posbottom);
            Button btnGiu = (Button)window.FindViewById(Resource.Id.btndown);
            TextView lblGiu = (TextView)window.FindViewById(Resource.Id.lblgiu);
            DialogUtils.InitializeHeadFont(lblGiu, DialogUtils.dm.WidthPixels);

            line_top.LayoutParameters.Width = line_simulaManuale.LayoutParameters.Width;
            line_down.LayoutParameters.Width = line_simulaManuale.LayoutParameters.Width;
            line_left.LayoutParameters.Width = (int)(line_simulaManuale.LayoutParameters.Width * 0.33);
            line_center.LayoutParameters.Width = (int)(line_simulaManuale.LayoutParameters.Width * 0.34);
            line_right.LayoutParameters.Width = (int)(line_simulaManuale.LayoutParameters.Width * 0.33);
            line_top.LayoutParameters.Height = (int)(line_simulaManuale.LayoutParameters.Height * 0.33);
            line_down.LayoutParameters.Height = (int)(line_simulaManuale.LayoutParameters.Height * 0.33);
            line_left.LayoutParameters.Height = (int)(line_simulaManuale.LayoutParameters.Height * 0.33);
            line_center.LayoutParameters.Height = (int)(line_simulaManuale.LayoutParameters.Height * 0.33);
            line_right.LayoutParameters.Height = (int)(line_simulaManuale.LayoutParameters.Height * 0.33);

            btnSu.LayoutParameters.Height = (int)(line_top.LayoutParameters.Height * 0.7);
            btnSu.LayoutParameters.Width = (int)(line_top.LayoutParameters.Height * 0.7);

            btnSx.LayoutParameters.Height = (int)(line_top.LayoutParameters.Height * 0.7);
            btnSx.LayoutParameters.Width = (int)(line_top.LayoutParameters.Height * 0.7);

            btnEsegui.LayoutParameters.Height = (int)(line_top.LayoutParameters.Height * 0.7);
            btnEsegui.LayoutParameters.Width = (int)(line_top.LayoutParameters.Height * 0.7);

            btnDx.LayoutParameters.Height = (int)(line_top.LayoutParameters.Height * 0.7);
            btnDx.LayoutParameters.Width = (int)(line_top.LayoutParameters.Height * 0.7);

            btnGiu.LayoutParameters.Height = (int)(line_top.LayoutParameters.Height * 0.7);
            btnGiu.LayoutParameters.Width = (int)(line_top.LayoutParameters.Height * 0.7);

            DialogUtils.InitializeHeadFont(lblSensoreCollegato, DialogUtils.dm.WidthPixels);
            // An empty name means no usable device was found; the mapping handlers below are then
            // not wired and only the close button works.
            string deviceName = "";
            if (externalDevice)
            {
                InputDevice device = GetSensoryIds(lblSensoreCollegato);
                if (device != null)
                {
                    // An external device without a name is recorded as "Unknown device"; with the
                    // tablet's own keys, an empty Build.Device becomes "Unknown tablet".
                    deviceName = (string.IsNullOrEmpty(device.Name)) ? "Unknown device" : device.Name;
                }
            }
            else
            {
                deviceName = (string.IsNullOrEmpty(Build.Device)) ? "Unknown tablet" : Build.Device;
                hardkey.Text = Resources.GetString(Resource.String.btnUseUsbKeys);
            }

            // Switching source closes this dialog and opens a fresh one in the other mode, with
            // its own handlers and its own pending Sensore.
            hardkey.Click += delegate (object sender, EventArgs e)
            {
                doToClose.Dismiss();
                ShowSensori(!externalDevice);
            };

            if (deviceName != "")
            {
                // The pending mapping. The KeyPress handler fills it, and after each successful
                // save it is replaced by a new instance, so the stored object is never edited
                // again.
                Scansione.Sensore s = new Scansione.Sensore();
                // Set for a device with no saved mapping. It forces the run (OK) key first and
                // then the next key before the user can choose freely.
                bool firstConfiguration = false; // per chiudere con il secondo 0

                // True when any saved sensor has the same device name, whatever function it is
                // bound to.
                bool existingDevice = false;
                foreach (Scansione.Sensore s2 in Scansione.scansioneAttiva.sensori)
                    if (s2.dispositivo == deviceName)
                        existingDevice = true;

                // Each direction button hides the other rows, shows the matching prompt, and sets
                // funzioneAttuale, so the next key-up from the device is bound to that function.
                btnSu.Click += delegate
                {
                    lineB.Visibility = ViewStates.Invisible;
                    line_top.Alpha = 1;
                    line_center.Visibility = ViewStates.Invisible;
                    line_right.Visibility = ViewStates.Invisible;
                    line_top.Visibility = ViewStates.Visible;
                    line_down.Visibility = ViewStates.Invisible;
                    line_left.Visibility = ViewStates.Invisible;
                    carica.Text = Resources.GetString(Resource.String.vSensorUpMap);
                    salva.Text = Resources.GetString(Resource.String.vContinue);
                    funzioneAttuale = Scansione.FunzioneSensore.UP;
                };
                btnSx.Click += delegate
                {
                    lineB.Visibility = ViewStates.Invisible;
                    line_left.Alpha = 1;
                    line_center.Visibility = ViewStates.Invisible;
                    line_right.Visibility = ViewStates.Invisible;
                    line_top.Visibility = ViewStates.Invisible;
                    line_down.Visibility = ViewStates.Invisible;
                    line_left.Visibility = ViewStates.Visible;
                    carica.Text = Resources.GetString(Resource.String.vSensorBackMap);
                    salva.Text = Resources.GetString(Resource.String.vContinue);
                    funzioneAttuale = Scansione.FunzioneSensore.BACK;
                };
                btnGiu.Click += delegate
                {
                    lineB.Visibility = ViewStates.Invisible;
                    line_down.Alpha = 1;
                    line_center.Visibility = ViewStates.Invisible;
                    line_right.Visibility = ViewStates.Invisible;
                    line_top.Visibility = ViewStates.Invisible;
                    line_down.Visibility = ViewStates.Visible;
                    line_left.Visibility = ViewStates.Invisible;
                    carica.Text = Resources.GetString(Resource.String.vSensorDownMap);
                    salva.Text = Resources.GetString(Resource.String.vContinue);
                    funzioneAttuale = Scansione.FunzioneSensore.DOWN;
                };
                btnEsegui.Click += delegate
                {
                    lineB.Visibility = ViewStates.Invisible;
                    line_center.Visibility = ViewStates.Visible;
                    line_right.Visibility = ViewStates.Invisible;
                    line_top.Visibility = ViewStates.Invisible;
                    line_down.Visibility = ViewStates.Invisible;
                    line_left.Visibility = ViewStates.Invisible;
                    carica.Text = Resources.GetString(Resource.String.vSensorRunMap);
                    salva.Text = Resources.GetString(Resource.String.vContinue);
                    funzioneAttuale = Scansione.FunzioneSensore.OK;
                };
                btnDx.Click += delegate
                {
                    lineB.Visibility = ViewStates.Invisible;
                    line_center.Visibility = ViewStates.Invisible;
                    line_right.Visibility = ViewStates.Visible;
                    line_top.Visibility = ViewStates.Invisible;
                    line_down.Visibility = ViewStates.Invisible;
                    line_left.Visibility = ViewStates.Invisible;
                    carica.Text = Resources.GetString(Resource.String.vSensorNextMap);
                    salva.Text = Resources.GetString(Resource.String.vContinue);
                    funzioneAttuale = Scansione.FunzioneSensore.NEXT;
                };

                // First configuration: only the centre row stays visible, and the dialog waits for
                // the OK key. btnEsegui and btnDx are made unclickable so the order cannot be
                // skipped.
                if (Scansione.scansioneAttiva.sensori.Count == 0 || !existingDevice)
                {
                    firstConfiguration = true;
                    lblSensoreCollegato.Text += Resources.GetString(Resource.String.vNoSensorMapped);
                    line_simulaManuale.Visibility = ViewStates.Visible;
                    line_right.Visibility = ViewStates.Invisible;
                    line_top.Visibility = ViewStates.Invisible;
                    line_down.Visibility = ViewStates.Invisible;
                    line_left.Visibility = ViewStates.Invisible;
                    carica.Text = Resources.GetString(Resource.String.vSensorRunMap);
                    salva.Text = Resources.GetString(Resource.String.vContinue);
                    btnEsegui.Clickable = false;
                    btnDx.Clickable = false;
                    funzioneAttuale = Scansione.FunzioneSensore.OK;
                }
                else
                {
                    // A device with saved mappings dims up, down and left. Every saved function
                    // raises its row and adds the mapped key name to its label, whichever device
                    // the sensor belongs to.
                    line_top.Alpha = 0.5f;
                    line_down.Alpha = 0.5f;
                    line_left.Alpha = 0.5f;
                    line_simulaManuale.Visibility = ViewStates.Visible;
                    lineB.Visibility = ViewStates.Visible;
                    for (int i = 0; i < Scansione.scansioneAttiva.sensori.Count; i++)
                    {
                        if (Scansione.scansioneAttiva.sensori[i].funzione == Scansione.FunzioneSensore.OK)
                        {
                            line_center.Alpha = 1;
                            lblEsegui.Text += Resources.GetString(Resource.String.vSensorMapped) + Scansione.scansioneAttiva.sensori[i].nome;
                        }
                        if (Scansione.scansioneAttiva.sensori[i].funzione == Scansione.FunzioneSensore.NEXT)
                        {
                            line_right.Alpha = 1;
                            lblDx.Text += Resources.GetString(Resource.String.vSensorMapped) + Scansione.scansioneAttiva.sensori[i].nome;
                        }
                        if (Scansione.scansioneAttiva.sensori[i].funzione == Scansione.FunzioneSensore.UP)
                        {
                            line_top.Alpha = 1;
                            lblSu.Text += Resources.GetString(Resource.String.vSensorMapped) + Scansione.scansioneAttiva.sensori[i].nome;
                        }
                        if (Scansione.scansioneAttiva.sensori[i].funzione == Scansione.FunzioneSensore.DOWN)
                        {
                            line_down.Alpha = 1;
                            lblGiu.Text += Resources.GetString(Resource.String.vSensorMapped) + Scansione.scansioneAttiva.sensori[i].nome;
                        }
                        if (Scansione.scansioneAttiva.sensori[i].funzione == Scansione.FunzioneSensore.BACK)
                        {
                            line_left.Alpha = 1;
                            lblSx.Text += Resources.GetString(Resource.String.vSensorMapped) + Scansione.scansioneAttiva.sensori[i].nome;
                        }
                    }
                }

                // Stores the pending mapping for the current step. When sostituisciSensore accepts
                // it, a new Sensore is started and the dialog returns to the overview state; when
                // it refuses, the label loses the shown key. In NONE state the button closes the
                // dialog.
                salva.Click += delegate
                {
                    // Clearing the flag here stops the next creation of this screen from reopening
                    // the dialog on its own.
                    Scansione.findingDevices = false;
                    switch (funzioneAttuale)
                    {
                        case Scansione.FunzioneSensore.NEXT:
                            if (sostituisciSensore(s))
                            {
                                s = new Scansione.Sensore();
                                line_right.Visibility = ViewStates.Visible;
                                line_center.Visibility = ViewStates.Visible;
                                line_top.Visibility = ViewStates.Visible;
                                line_down.Visibility = ViewStates.Visible;
                                if (firstConfiguration)
                                {
                                    line_left.Alpha = 0.5f;
                                    line_top.Alpha = 0.5f;
                                    line_down.Alpha = 0.5f;
                                }
                                line_left.Visibility = ViewStates.Visible;
                                lblSensoreCollegato.Text = Resources.GetString(Resource.String.vSensorConnected) + deviceName;
                                carica.Text = Resources.GetString(Resource.String.vSensorClickToMap);
                                salva.Text = Resources.GetString(Resource.String.lblSave);
                                funzioneAttuale = Scansione.FunzioneSensore.NONE;
                                btnEsegui.Clickable = true;
                                btnDx.Clickable = true;
                            }
                            else
                                lblDx.Text = Resources.GetString(Resource.String.vNext);
                            break;
                        case Scansione.FunzioneSensore.OK:
                            // In the first configuration, a saved OK goes straight on to capturing
                            // the NEXT key, and only the right row stays visible.
                            if (firstConfiguration)
                            {
                                if (sostituisciSensore(s))
                                {
                                    s = new Scansione.Sensore();
                                    line_right.Visibility = ViewStates.Visible;
                                    line_center.Visibility = ViewStates.Invisible;
                                    line_top.Visibility = ViewStates.Invisible;
                                    line_down.Visibility = ViewStates.Invisible;
                                    line_left.Visibility = ViewStates.Invisible;
                                    lineB.Visibility = ViewStates.Invisible;
                                    carica.Text = Resources.GetString(Resource.String.vSensorRunMap);
                                    salva.Text = Resources.GetString(Resource.String.vContinue);
                                    // After this the next save goes through the NEXT branch; a
                                    // success there unlocks btnEsegui and btnDx and shows every
                                    // row.
                                    funzioneAttuale = Scansione.FunzioneSensore.NEXT;
                                    firstConfiguration = false;
                                }
                                else
                                    lblEsegui.Text = Resources.GetString(Resource.String.vRun);
                            }
                            else
                            {
                                if (sostituisciSensore(s))
                                {
                                    s = new Scansione.Sensore();
                                    line_right.Visibility = ViewStates.Visible;
                                    line_center.Visibility = ViewStates.Visible;
                                    line_top.Visibility = ViewStates.Visible;
                                    line_down.Visibility = ViewStates.Visible;
                                    line_down.Alpha = 1;
                                    line_left.Visibility = ViewStates.Visible;
                                    lblSensoreCollegato.Text = Resources.GetString(Resource.String.vSensorConnected) + deviceName;
                                    carica.Text = Resources.GetString(Resource.String.vSensorClickToMap);
                                    salva.Text = Resources.GetString(Resource.String.lblSave);
                                    funzioneAttuale = Scansione.FunzioneSensore.NONE;
                                }
                                else
                                    lblEsegui.Text = Resources.GetString(Resource.String.vRun);
                            }
                            break;
                        case Scansione.FunzioneSensore.DOWN:
                            if (sostituisciSensore(s))
                            {
                                s = new Scansione.Sensore();
                                line_right.Visibility = ViewStates.Visible;
                                line_center.Visibility = ViewStates.Visible;
                                line_top.Visibility = ViewStates.Visible;
                                line_down.Visibility = ViewStates.Visible;
                                line_down.Alpha = 1;
                                line_left.Visibility = ViewStates.Visible;
                                lblSensoreCollegato.Text = Resources.GetString(Resource.String.vSensorConnected) + deviceName;
                                carica.Text = Resources.GetString(Resource.String.vSensorClickToMap);
                                salva.Text = Resources.GetString(Resource.String.lblSave);
                                funzioneAttuale = Scansione.FunzioneSensore.NONE;
                            }
                            else
                                lblGiu.Text = Resources.GetString(Resource.String.vDown);
                            break;
                        case Scansione.FunzioneSensore.BACK:
                            if (sostituisciSensore(s))
                            {
                                s = new Scansione.Sensore();
                                line_right.Visibility = ViewStates.Visible;
                                line_center.Visibility = ViewStates.Visible;
                                line_top.Visibility = ViewStates.Visible;
                                line_down.Visibility = ViewStates.Visible;
                                line_left.Alpha = 1;
                                line_left.Visibility = ViewStates.Visible;
                                lblSensoreCollegato.Text = Resources.GetString(Resource.String.vSensorConnected) + deviceName;
                                carica.Text = Resources.GetString(Resource.String.vSensorClickToMap);
                                salva.Text = Resources.GetString(Resource.String.lblSave);
                                funzioneAttuale = Scansione.FunzioneSensore.NONE;
                            }
                            else
                                lblSx.Text = Resources.GetString(Resource.String.vBack);
                            break;
                        case Scansione.FunzioneSensore.UP:
                            if (sostituisciSensore(s))
                            {
                                s = new Scansione.Sensore();
                                line_right.Visibility = ViewStates.Visible;
                                line_center.Visibility = ViewStates.Visible;
                                line_top.Visibility = ViewStates.Visible;
                                line_down.Visibility = ViewStates.Visible;
                                line_top.Alpha = 1;
                                line_left.Visibility = ViewStates.Visible;
                                lblSensoreCollegato.Text = Resources.GetString(Resource.String.vSensorConnected) + deviceName;
                                carica.Text = Resources.GetString(Resource.String.vSensorClickToMap);
                                salva.Text = Resources.GetString(Resource.String.lblSave);
                                funzioneAttuale = Scansione.FunzioneSensore.NONE;
                            }
                            else
                                lblSu.Text = Resources.GetString(Resource.String.vUp);
                            break;
                        // NONE means nothing is pending, so the button acts as a close button.
                        case Scansione.FunzioneSensore.NONE:
                            funzioneAttuale = Scansione.FunzioneSensore.NONE;
                            doToClose.Cancel();
                            doToClose.Dismiss();
                            break;
                        default:
                            break;
                    }
                };

                // Only key-up events are used. In external mode they must come from the device
                // whose name matches; in tablet mode any device counts.
                doToClose.KeyPress += delegate (object sender, DialogKeyEventArgs e)
                {
                    if (e.Event.Action == KeyEventActions.Up && ((e.Event.Device.Name == deviceName && externalDevice) || !externalDevice))
                    {
                        Console.WriteLine(Build.Device);
                        Console.WriteLine(e.Event.Device.Name);
                        switch (funzioneAttuale)
                        {
                            case Scansione.FunzioneSensore.OK:
                                // The key name and code are stored with time -1 under the chosen
                                // function, but nothing is saved until salva is pressed. Pressing
                                // another key first overwrites the pending values.
                                s.dispositivo = deviceName;
                                s.funzione = Scansione.FunzioneSensore.OK;
                                s.nome = e.KeyCode.ToString();
                                s.tasto = e.KeyCode;
                                s.time = -1;
                                lblEsegui.Text = Resources.GetString(Resource.String.vRun) + Resources.GetString(Resource.String.vSensorMapped) + s.nome;
                                if (firstConfiguration)
                                    carica.Text = Resources.GetString(Resource.String.vPressContinueToNext);
                                else
                                    carica.Text = Resources.GetString(Resource.String.vPressContinueToOthers);
                                // Once a key is captured the save button appears, and its text
                                // invites the user to continue.
                                lineB.Visibility = ViewStates.Visible;
                                salva.Visibility = ViewStates.Visible;
                                break;
                            case Scansione.FunzioneSensore.NEXT:
                                s.dispositivo = deviceName;
                                s.funzione = Scansione.FunzioneSensore.NEXT;
                                s.nome = e.KeyCode.ToString();
                                s.tasto = e.KeyCode;
                                s.time = -1;
                                lblDx.Text = Resources.GetString(Resource.String.vNext) + Resources.GetString(Resource.String.vSensorMapped) + s.nome;
                                carica.Text = Resources.GetString(Resource.String.vPressContinueToOthers);
                                lineB.Visibility = ViewStates.Visible;
                                salva.Visibility = ViewStates.Visible;
                                break;
                            case Scansione.FunzioneSensore.DOWN:
                                s.dispositivo = deviceName;
                                s.funzione = Scansione.FunzioneSensore.DOWN;
                                s.nome = e.KeyCode.ToString();
                                s.tasto = e.KeyCode;
                                s.time = -1;
                                lblGiu.Text = Resources.GetString(Resource.String.vDown) + Resources.GetString(Resource.String.vSensorMapped) + s.nome;
                                carica.Text = Resources.GetString(Resource.String.vPressContinueToOthers);
                                lineB.Visibility = ViewStates.Visible;
                                salva.Visibility = ViewStates.Visible;
                                break;
                            case Scansione.FunzioneSensore.BACK:
                                s.dispositivo = deviceName;
                                s.funzione = Scansione.FunzioneSensore.BACK;
                                s.nome = e.KeyCode.ToString();
                                s.tasto = e.KeyCode;
                                s.time = -1;
                                lblSx.Text = Resources.GetString(Resource.String.vBack) + Resources.GetString(Resource.String.vSensorMapped) + s.nome;
                                carica.Text = Resources.GetString(Resource.String.vPressContinueToOthers);
                                lineB.Visibility = ViewStates.Visible;
                                salva.Visibility = ViewStates.Visible;
                                break;
                            case Scansione.FunzioneSensore.UP:
                                s.dispositivo = deviceName;
                                s.funzione = Scansione.FunzioneSensore.UP;
                                s.nome = e.KeyCode.ToString();
                                s.tasto = e.KeyCode;
                                s.time = -1;
                                lblSu.Text = Resources.GetString(Resource.String.vUp) + Resources.GetString(Resource.String.vSensorMapped) + s.nome;
                                carica.Text = Resources.GetString(Resource.String.vPressContinueToOthers);
                                lineB.Visibility = ViewStates.Visible;
                                salva.Visibility = ViewStates.Visible;
                                break;
                            default:
                                break;
                        }
                    }
                };
            }

            btnClose.Click += delegate (object sender, EventArgs e)
            {
                funzioneAttuale = Scansione.FunzioneSensore.NONE;
                doToClose.Cancel();
                doToClose.Dismiss();
            };
        }

        /// <summary>
        /// Adds or rebinds a key mapping. A saved entry with the same device and key name but
        /// another function is rebound in place, unless it holds OK or NEXT; those are kept, an
        /// alert names the function, and false is returned. Without such a match the new entry is
        /// appended, so the same key with the same function, or another key for an existing
        /// function, adds another entry.
        /// </summary>
        public bool sostituisciSensore(Scansione.Sensore sostituto)
        {
            bool replaced = false;
            foreach (Scansione.Sensore s in Scansione.scansioneAttiva.sensori)
            {
                // if same device & same name but different function --> replace the function only
                if (s.dispositivo == sostituto.dispositivo && s.nome == sostituto.nome && s.funzione != sostituto.funzione)
                {
                    replaced = true;
                    // OK and NEXT are the keys that run a scan, so a key already bound to one of
                    // them is never taken over by another function.
                    if (s.funzione != Scansione.FunzioneSensore.OK && s.funzione != Scansione.FunzioneSensore.NEXT) // era già collegato in modo diverso
                    {
                        s.funzione = sostituto.funzione;
                        return true;
                    }
                    else // non può essere sostituito! 
                    {
                        string backup = "";
                        switch (s.funzione)
                        {
                            case Scansione.FunzioneSensore.OK:
                                backup = Resources.GetString(Resource.String.vRun);
                                break;
                            case Scansione.FunzioneSensore.NEXT:
                                backup = Resources.GetString(Resource.String.vNext);
                                break;
                        }
                        // The alert adds the name of the function that already holds the key in
                        // brackets after its message.
                        DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertCantApplyTitle), Resources.GetString(Resource.String.alertMsgSensorAlreadyUsed) + " (" + backup + ")", false, res => { }, this);
                        return false;
                    }
                }
            }
            if (!replaced)
            {
                Scansione.scansioneAttiva.sensori.Add(sostituto);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Reports the first input device whose string description contains "external", writing its
        /// name into tv, or writes the no-sensor message and returns null. It also sets
        /// findingDevices, which only Finish or the dialog's save button clear.
        /// </summary>
        public InputDevice GetSensoryIds(TextView tv)
        {
            Scansione.findingDevices = true;
            int[] devicesIds = InputDevice.GetDeviceIds();
            foreach (int devId in devicesIds)
            {
                InputDevice dev = InputDevice.GetDevice(devId);
                // Device ids come from InputDevice.GetDeviceIds, and their order decides which
                // device is returned when several match.
                if (dev.ToString().Contains("external"))
                {
                    tv.Text = Resources.GetString(Resource.String.vSensorConnected) + dev.Name;
                    return dev;
                }
            }
            tv.Text = Resources.GetString(Resource.String.vNoSensorConnected);
            return null;
        }

        /// <summary>
        /// Opens a colour picker on the current colour (0 for scan, 1 for selection, White for any
        /// other value). The callback repaints the swatch and writes the colour back to the
        /// matching field; any other tipo only repaints the swatch.
        /// </summary>
        private void ShowDialogColorAlert(Context ctx, int tipo, LinearLayout cont)
        {
            Color c = Color.White;
            switch (tipo)
            {
                case 0:
                    c = Scansione.scansioneAttiva.coloreScan;
                    break;
                case 1:
                    c = Scansione.scansioneAttiva.coloreSel;
                    break;
            }
            new ColorPopup(this, c, colore =>
            {
                cont.SetBackgroundColor(colore);
                switch (tipo)
                {
                    case 0:
                        Scansione.scansioneAttiva.coloreScan = colore;
                        break;
                    case 1:
                        Scansione.scansioneAttiva.coloreSel = colore;
                        break;
                }
            }, true).Show();
        }

        /// <summary>
        /// Text size in pixels is 2 plus 1% of the given width; 1920 gives 21.
        /// </summary>
        public void initializeTextSize(TextView lbl, int totalwidth)
        {
            lbl.SetTextSize(ComplexUnitType.Px, 2 + totalwidth / 100);
        }

        /// <summary>
        /// List adapter for the time picker over a float array where -1 marks blank padding rows.
        /// Clicks on rows and the scroll-idle handler both go through performClick, which stores
        /// the time and centres the chosen row.
        /// </summary>
        class TimeAdapter : ArrayAdapter<float>
        {
            LayoutInflater mInflater;
            float[] mstrings;
            ScansioneActivity mparent;
            int mViewResourceId;
            int dimensione;
            public int sel = 0;

            /// <summary>
            /// The array is also given to ArrayAdapter's constructor, so the base adapter gets its
            /// row count from the same values.
            /// </summary>
            public TimeAdapter(Context ctx, int viewResourceId, float[] strings, ScansioneActivity parent, int dim) : base(ctx, viewResourceId, strings)
            {
                mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);

                mViewResourceId = viewResourceId;
                mstrings = strings;
                mparent = parent;
                dimensione = dim;
            }

            public int GetCount()
            {
                return mstrings.Length;
            }

            public float GetItem(int position)
            {
                return mstrings[position];
            }

            /// <summary>
            /// Clamps the position to the real values, from 2 to Length - 3, which is 52 for the
            /// 55-entry list, so -1 or a padding row never gets selected. It stores the value in
            /// milliseconds (row 12 holds 1.5, so 1500 ms) and scrolls position - 2 to the top,
            /// which puts the chosen row in the middle of the five visible rows.
            /// </summary>
            public void performClick(int position)
            {
                // The expression reduces to Length - 3: position 54 in the 55-entry list becomes
                // 52.
                if (position > mstrings.Count() - 3)
                    position = position - (position - (mstrings.Count() - 3));
                if (position < 2)
                    position = 2;

                Scansione.scansioneAttiva.timescanMs = (int)(mstrings[position] * 1000);
                mparent.timelist.SmoothScrollToPositionFromTop(position - 2, 0);
                this.NotifyDataSetChanged();
            }

            /// <summary>
            /// A new row view is inflated on every call, with convertView ignored. Its height is
            /// one fifth of the list, -1 entries show as blank text, and each row's click goes
            /// through performClick while the list is touchable.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                convertView = mInflater.Inflate(mViewResourceId, null);

                if (position < 0 || position > mstrings.Length - 1)
                {
                    return convertView;
                }
                LinearLayout row = (LinearLayout)convertView.FindViewById(Resource.Id.cmdline);
                TextView name = (TextView)convertView.FindViewById(Resource.Id.fontname);
                name.LayoutParameters.Height = dimensione;

                if (mstrings[position] != -1)
                    name.Text = mstrings[position].ToString();
                else
                    name.Text = "";
                DialogUtils.InitializeHeadFont(name, DialogUtils.dm.WidthPixels);
                // Clicking a blank padding row still selects a value, because performClick moves
                // positions 0 and 1 up to 2 and the two last rows down to Length - 3.
                name.Click += delegate //esegui anteprima
                {
                    if (mparent.timelistTouchable)
                        performClick(position);
                };

                return convertView;
            }
        }
    }
}
