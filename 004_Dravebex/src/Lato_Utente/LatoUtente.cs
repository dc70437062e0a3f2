/*
 * Runs the full-screen user side of a communication board. It loads a structure file named by the
 * launching intent, or the stored active structure, takes the grid that has the structure's own
 * name, and lays that grid out in a 16:10 GrigliaView. Cells become views, with at most one bench
 * each for text, symbols, calculations or multimedia, and scannable cells are wrapped in
 * ScanViews. Startup happens in stages: OnCreate, then a post after layout that sizes the grid and
 * calls preparaCelle, then a 500 ms delayed pass that renumbers scan IDs, starts scanning and runs
 * the grid commands. Scanning settings are shared through the static Scansione.scansioneAttiva,
 * and screen metrics through DialogUtils. Key events feed the scanning sensors, and a hidden
 * three-point touch along the bottom edge opens the password prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;
using LicenseVerificationLibrary;
using Base;
using static Base.Scansione;
using Java.IO;
using Java.Util;
using Console = System.Console;

namespace DraveBex
{
    /// <summary>
    /// Single-task launch mode lets a new start intent reuse a running instance instead of stacking
    /// copies, and the screen stays in landscape while following the sensor.
    /// </summary>
    [Activity(Label = "Dialogo AAC", UiOptions = Android.Content.PM.UiOptions.SplitActionBarWhenNarrow, LaunchMode = Android.Content.PM.LaunchMode.SingleTask, ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
    public class LatoUtente : ISpeakActivity, TextToSpeech.IOnInitListener
    {
        /// <summary>
        /// Set by ShowNoTTSAlert so a failed speech engine start warns the user at most once for
        /// each activity instance.
        /// </summary>
        public bool alertNoVoiceShowed = false;
        /// <summary>
        /// Holds the last input device whose description contains "external", found by
        /// GetGameControllerIds once the grid is laid out.
        /// </summary>
        InputDevice ext;
        public RelativeLayout body;
        public GrigliaView gv;
        /// <summary>
        /// Structure loaded from the .dsrt file in OnCreate; its griglie list is indexed by grid
        /// position, and OnActivityResult uses that same indexing.
        /// </summary>
        public Structure attuale = null;
        /// <summary>
        /// Grid currently on screen; preparaCelle builds every view from it and leaves its
        /// viewCelle list filled.
        /// </summary>
        public Grid griglia;
        /// <summary>
        /// Once the new grid's views are ready, preparaCelle disposes this grid if it is set and
        /// differs from griglia.
        /// </summary>
        public Grid grigliaPrecedente;
        /// <summary>
        /// Engine whose State decides whether cell clicks are ignored while speech is running;
        /// OnInit speaks through it.
        /// </summary>
        public DialogSpeechText SpeechText { get; set; }
        public DialogSpeechText ReadContentsSpeechText { get; set; }
        /// <summary>
        /// Creates ReadContentsSpeechText on the first call and returns that same instance on every
        /// later call.
        /// </summary>
        public override DialogSpeechText GetSpeechText()
        {
            if (ReadContentsSpeechText != null) return ReadContentsSpeechText;

            return ReadContentsSpeechText = new DialogSpeechText(this, this);
        }

        /// <summary>
        /// Folder of the active structure, taken from the "Path" intent extra or built from the
        /// stored active structure name.
        /// </summary>
        private string Path = null;
        /// <summary>
        /// Type of the bench shown now; TipoCella.Cella means no bench. eseguiClick and CambiaBanco
        /// use it to choose where cell text goes.
        /// </summary>
        public TipoCella currentSheetBench = TipoCella.Cella;
        public bool bancoPresente = false;
        /// <summary>
        /// Set in OnPause so OnResume restarts switch or row/column scanning only after the
        /// activity has actually been paused.
        /// </summary>
        private bool powerOff = false;
        /// <summary>
        /// Cell whose area holds the current bench; CambiaBanco rebuilds the bench for a new type
        /// inside this same cell.
        /// </summary>
        public CellaView CBanco = null;
        public BancoSimboliView bancoSimboliView;
        public List<DocumentoSimboli> listaDocumentiSimboli;
        public List<DocumentoTesto> listaDocumentiTesto;
        public BancoTestiView bancoTestoView = null;
        public List<string> storicoTesti = new List<string>();
        public List<List<Simbolo>> storicoSimboli = new List<List<Simbolo>>();
        public BancoCalcoliView bancoCalcoliView;
        public BancoMultimediaView bancoMultimediaView;
        public UpperCases maiuscOn = UpperCases.Undefined;
        /// <summary>
        /// Grid indices visited; OnCreate seeds it with the start grid, so indicePercorso begins at
        /// 1.
        /// </summary>
        public List<int> percorsoIndietro = new List<int>();
        public int indicePercorso = 0;
        public SpeechBenchTask taskLetturaBanco;
        public RunCommandsTask runCommandTask;
        public EyetrackUtils eyetrackUtils = null;
        public PredictionManager predictionManager;
        public bool speaking = false;
        /// <summary>
        /// The eye-tracker cell of the current grid, if there is one; preparaCelle stops it before
        /// a rebuild and runs it again afterwards.
        /// </summary>
        public CellaLiveView liveViewCell = null;

        /// <summary>
        /// Sentence spoken once the speech engine reports a successful start in OnInit; an empty
        /// value speaks nothing.
        /// </summary>
        public string tmpFraseDaLeggere = "";

        /// <summary>
        /// Makes sure the base folder exists. On first use, when config.xml is missing, it builds
        /// the user name from the stored settings and saves the main configuration; otherwise it
        /// loads that configuration. With no stored name or surname the user becomes "user " with a
        /// trailing space.
        /// </summary>
        public void VerificaConfigFile()
        {
            // GrigliaUtils.pathBase has to be set before this runs, which is why OnCreate assigns
            // it just before calling this method.
            File fileProva = new File(GrigliaUtils.pathBase);
            fileProva.Mkdirs();
            if (!System.IO.File.Exists(fileProva.Path + "/config.xml"))
            {
                SecurityController SecController = new SecurityController();
                Settings s = new Settings(this, "DATA", new SettingsOb(SecurityController.Salt, PackageName, Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
                DialogUtils.principale.user = s.GetString("name", "user") + " " + s.GetString("surname", "");
                DialogUtils.principale.Salva();
            }
            else
                DialogUtils.principale.Carica();
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            DialogUtils.HideSystemUI(Window);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
        }

        public override void OnWindowAttributesChanged(WindowManagerLayoutParams @params)
        {
            base.OnWindowAttributesChanged(@params);

        }

        public override ActionMode OnWindowStartingActionMode(ActionMode.ICallback callback)
        {
            return base.OnWindowStartingActionMode(callback);
        }

        /// <summary>
        /// Eye tracking is restarted only after the posted layout step has created gv and
        /// eyetrackUtils, so a resume before the first layout does nothing. Switch and row/column
        /// scanning restart only after a real pause and only when the grid still has a scannable
        /// Cella.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (Scansione.scansioneAttiva.tipo == TipoScansione.EyeTracking)
            {
                if (gv != null && eyetrackUtils != null)
                {
                    eyetrackUtils.Restart();
                    if (liveViewCell != null)
                    {
                        liveViewCell.Run();
                    }
                }
            }
            else if (Scansione.scansioneAttiva.tipo != TipoScansione.Disabilitata &&
                    Scansione.scansioneAttiva.tipo != TipoScansione.MetodoGrafico)
            {
                if (powerOff && CheckRiassegnazioneId())
                    AvviaScansione();
            }
        }

        /// <summary>
        /// Stops every scanner and the eye-tracking task so nothing keeps scanning in the
        /// background, then marks the pause for OnResume. Errors from stopping multimedia playback
        /// are ignored.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            cancellaScansioni();
            powerOff = true;
            if (bancoMultimediaView != null)
            {
                try
                {
                    bancoMultimediaView.Stop();
                }
                catch { }
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// Resets the multimedia bench after the base teardown; any error from that reset is
        /// ignored.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (bancoMultimediaView != null)
            {
                try
                {
                    bancoMultimediaView.Reset();
                }
                catch
                {
                    
                }
            }
           }

        /// <summary>
        /// Eye-tracking resources are cleaned up only when puntamentoOculare is null. The reference
        /// is dropped in every case, so a later cancellaScansioni or OnResume skips eye tracking.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            if (eyetrackUtils != null)
            {
                if (eyetrackUtils.puntamentoOculare == null)
                {
                    eyetrackUtils.CleanUp();
                }
                eyetrackUtils = null;
            }
        }

        /// <summary>
        /// Builds the root layout and loads the structure. The grid size is known only after the
        /// first layout, so sizing, cell creation and unlock-view placement run in a post on
        /// DecorView; the touch handler for the hidden unlock gesture is attached here. Any failure
        /// to find or load the structure or its start grid sends control back to MainActivity.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The flag is cleared right after the prompt, so the prompt shows at most once for
            // each time the flag is raised.
            if (exitForKeyboardConfig)
            {
                ShowAlertPass();
                exitForKeyboardConfig = false;
            }

            // Window flags keep the screen on and let the board appear over the lock screen.
            DActivityManager.activityList.Add(this);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            Window.AddFlags(WindowManagerFlags.DismissKeyguard);
            Window.AddFlags(WindowManagerFlags.TurnScreenOn);

            // A launch from a shortcut sets up here the shared state that the normal launch path
            // prepares: scan parameters (stored ones, or defaults when none are stored), display
            // metrics, fonts and cell types.
            if (Intent.GetBooleanExtra("AsShortcut", false)){
              if(ScanParameters.caricaScansione() != null)
                Scansione.scansioneAttiva = ScanParameters.caricaScansione();
              else
                Scansione.scansioneAttiva = new ScanParameters();

              DialogUtils.dm = new Android.Util.DisplayMetrics();
              WindowManager.DefaultDisplay.GetMetrics(DialogUtils.dm);
              Fonts.initializefonts(this);
              DialogUtils.InitializeCellTypes(this);
            }
            
            DialogUtils.HideSystemUI(Window);
            SpeechText = new DialogSpeechText(this, this);

            // Stops any scanner left from a previous screen before a new grid is built.
            cancellaScansioni();

            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            // Progress of the unlock gesture, from 0 (none) to 3 (all three bottom points touched
            // in order). The touch lambda below captures and updates it.
            int movingToUnlock = 0;

            List<View> unlockViews = new List<View>();
            View first = new View(this);
            View second = new View(this);
            View third = new View(this);

            body = new RelativeLayout(this);
            body.SetBackgroundColor(Color.Black);
            body.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            SetContentView(body);

            // When either extra is empty, the stored active structure is used: Path becomes
            // pathBase/Strutture/<name>. If no active structure is stored either, Path stays empty
            // and the user is sent back to MainActivity below.
            Path = Intent.GetStringExtra("Path");
            string nameStructure = Intent.GetStringExtra("Nome");
            GrigliaUtils.pathBase = GetDir("Dialog", FileCreationMode.Private).Path + "/Dialog";
            VerificaConfigFile();
            if (String.IsNullOrEmpty(Path) || String.IsNullOrEmpty(nameStructure))
            {
                if (DialogUtils.principale.strutturaAttiva != "")
                {
                    nameStructure = DialogUtils.principale.strutturaAttiva;
                    Path = GrigliaUtils.pathBase + "/Strutture/" + nameStructure;
                }
            }

            GrigliaUtils.pathStrutture = Path;
            bool showFirstPassword = Intent.GetBooleanExtra("Loaded", false);
            
                if (showFirstPassword)
                {
                    showFirstPwd = true;
                }
            

            GrigliaUtils.pathStrutture = Path;
            if (String.IsNullOrEmpty(Path))
            {
                ToMainActivity();
            }
            else
            {
                DialogUtils.CalcolaListaStili(GrigliaUtils.pathStrutture);
                // For Path ".../Strutture/Casa" and name "Casa", the file read is
                // ".../Strutture/Casa/Casa.dsrt".
                string file = Path + "/" + nameStructure + ".dsrt";
                attuale = Structure.CaricaInContext(file,this);
                SpeechText = new DialogSpeechText(this, this);

                if (attuale != null)
                {
                    // The structure must contain a grid named like the structure itself; that grid
                    // is the start screen, otherwise control returns to MainActivity.
                    if (attuale.IndexOf(attuale.Name) != -1)
                    {
                        try
                        {
                            // The grid is renamed to the file name without ".dsrt". Its XML is
                            // saved under the folder of the structure's current Name, and the
                            // structure XML is saved before the structure takes the new name. Any
                            // exception in this block returns to MainActivity.
                            string[] s = file.Split('/');
                            string name = s[s.Count() - 1].Replace(".dsrt", "");
                            griglia = attuale.griglie[attuale.IndexOf(attuale.Name)];
                            if (griglia != null)
                            {
                                griglia.name = name;
                                griglia.SalvaSoloXMLin(GrigliaUtils.pathBase + "/Strutture/" + attuale.Name);
                                attuale.griglie[attuale.IndexOf(attuale.Name)] = griglia;
                                attuale.SalvaSoloXML();
                            }
                            else
                            {
                                ToMainActivity();
                                return;
                            }

                            attuale.Name = name;
                            File f = new File(GrigliaUtils.pathBase + "/Strutture/" + attuale.Name);
                            f.Mkdirs();
                            GrigliaUtils.pathStrutture = f.Path;

                        }
                        catch
                        {
                            ToMainActivity();
                            return;
                        }
                    }
                    else
                    {
                        ToMainActivity();
                        return;
                    }
                    // Runs after the first layout pass, when DecorView reports its real size.
                    // Button sizes follow the width: for 1280 px, ButtonDimW = 224 and ButtonDimH
                    // = (int)(224 × 0.37) = 82.
                    Window.DecorView.Post(() =>
                    {
                        DialogUtils.dm.WidthPixels = Window.DecorView.Width;
                        DialogUtils.dm.HeightPixels = Window.DecorView.Height;
                        DialogUtils.ButtonDimW = (int)(DialogUtils.dm.WidthPixels * 0.175);
                        DialogUtils.ButtonDimH = (int)(DialogUtils.ButtonDimW * 0.37);
                        int w, h;
                        // For these two manufacturer/model pairs the 16:10 area is fitted to the
                        // full height and then shrunk by 20 px on both sides. On a 1280×800 screen
                        // that gives 1280×800, then 1260×780. Other devices take 20 px off the
                        // height first: h = 780, w = 1248.
                        if ((Android.OS.Build.Manufacturer + Android.OS.Build.Model == "rockchipR70AC") || Android.OS.Build.Manufacturer + Android.OS.Build.Model == "rockchipDIALOG Dpocket")
                        {
                            h = DialogUtils.dm.HeightPixels;
                            w = (16 * h) / 10;
                            // If the 16:10 width would overflow the screen, width becomes the
                            // limit and height is derived from it, so the grid always keeps a
                            // 16:10 shape.
                            if (w > DialogUtils.dm.WidthPixels)
                            {
                                w = DialogUtils.dm.WidthPixels;
                                h = (w * 10) / 16;
                            }
                            gv = new GrigliaView(this);
                            w = w - 20;
                            h = h - 20;
                            RelativeLayout.LayoutParams rLVparams = new RelativeLayout.LayoutParams(w, h);
                            gv.LayoutParameters = rLVparams;
                        }
                        else
                        {
                            h = DialogUtils.dm.HeightPixels - 20;
                            w = (16 * h) / 10;
                            if (w > DialogUtils.dm.WidthPixels)
                            {
                                w = DialogUtils.dm.WidthPixels;
                                h = (w * 10) / 16;
                            }
                            gv = new GrigliaView(this);
                            RelativeLayout.LayoutParams rLVparams = new RelativeLayout.LayoutParams(w, h);
                            gv.LayoutParameters = rLVparams;
                        }


                        // Size unit that benches and borders scale by, one hundredth of the grid
                        // height: 780 px gives 7.8.
                        DialogUtils.rapportoDimensioni = h / 100f;
                        percorsoIndietro.Add(attuale.IndexOf(griglia.name));
                        indicePercorso = percorsoIndietro.Count;
                        preparaCelle();
                        ext = GetGameControllerIds();
                        List<int> keyCodes = new List<int>();
                        for (int i = 0; i < (int)KeyEvent.MaxKeyCode; i++)
                        {
                            keyCodes.Add(i);
                        }

                        // gv is centred horizontally and placed at the top, e.g. (1280 − 1248) / 2
                        // = 16 px from the left. SDK level 8 and below have no SetX, so a left
                        // margin is used there.
                        body.AddView(gv);
                        if ((int)Android.OS.Build.VERSION.SdkInt > 8)
                        {
                            gv.SetX((DialogUtils.dm.WidthPixels - w) / 2);
                            gv.SetY(0);
                        }
                        else
                        {
                            setLayoutX(gv, ((DialogUtils.dm.WidthPixels - w) / 2));
                        }



                        //Viste lungo il bordo in basso: toccandole in sequenza da sinistra a destra si apre la richiesta della password
                        first.LayoutParameters = new ViewGroup.LayoutParams(10, 10);
                        // Each point is a black 10×10 view, placed at the bottom-left corner,
                        // bottom-centre and bottom-right corner. They turn gray as the gesture
                        // reaches them, which gives visual feedback.
                        first.SetBackgroundColor(Color.Black);
                        body.AddView(first);
                        unlockViews.Add(first);
                        first.SetX(0);
                        first.SetY(DialogUtils.dm.HeightPixels - 10);

                        second.LayoutParameters = new ViewGroup.LayoutParams(10, 10);
                        second.SetBackgroundColor(Color.Black);
                        body.AddView(second);
                        unlockViews.Add(second);
                        second.SetX((DialogUtils.dm.WidthPixels) / 2 - 5);
                        second.SetY(DialogUtils.dm.HeightPixels - 10);

                        third.LayoutParameters = new ViewGroup.LayoutParams(10, 10);
                        third.SetBackgroundColor(Color.Black);
                        body.AddView(third);
                        unlockViews.Add(third);
                        third.SetX(DialogUtils.dm.WidthPixels - 10);
                        third.SetY(DialogUtils.dm.HeightPixels - 10);

                        if (Scansione.scansioneAttiva.tipo == TipoScansione.EyeTracking) //inizializza eyetrack qui se la scansione è quella giusta
                        {
                            eyetrackUtils = new EyetrackUtils(this, gv.LayoutParameters.Width, gv.LayoutParameters.Height);
                            eyetrackUtils.TryToStart(this);
                        }
                    });

                    // Down or Move events move the gesture forward through three zones, each
                    // within 100 px of the bottom edge: left (x < 100), centre (±50 px around the
                    // middle) and right (the last 100 px). Releasing, cancelling or leaving after
                    // all three steps opens the password prompt. Any release resets the state and
                    // turns the points black again.
                    body.Touch += (object sender, View.TouchEventArgs e) =>
                    {
                        switch (e.Event.Action)
                        {
                            case MotionEventActions.Down:
                            case MotionEventActions.Move:
                                if (movingToUnlock == 0)
                                {
                                    if (e.Event.GetX() < 100  && e.Event.GetY() > DialogUtils.dm.HeightPixels - 100)
                                    {
                                        movingToUnlock = 1;
                                        first.SetBackgroundColor(Color.Gray);

                                    }
                                }
                                if (movingToUnlock == 1)
                                {
                                    if ((e.Event.GetX() > DialogUtils.dm.WidthPixels / 2 - 50 && e.Event.GetX() < DialogUtils.dm.WidthPixels / 2 + 50) && e.Event.GetY() > DialogUtils.dm.HeightPixels - 100)
                                    {
                                        movingToUnlock = 2;
                                        second.SetBackgroundColor(Color.Gray);
                                    }
                                }
                                if (movingToUnlock == 2)
                                {
                                    if (e.Event.GetX() > DialogUtils.dm.WidthPixels - 100 && e.Event.GetY() > DialogUtils.dm.HeightPixels - 100)
                                    {
                                        movingToUnlock = 3;
                                        third.SetBackgroundColor(Color.Gray);
                                    }
                                }

                                break;
                            case MotionEventActions.Up:
                                if (movingToUnlock == 3)
                                {
                                    ShowAlertPass();
                                    movingToUnlock = 0;
                                    foreach (var v in unlockViews)
                                    {
                                        v.SetBackgroundColor(Color.Black);
                                    }
                                }
                                else
                                {
                                    movingToUnlock = 0;
                                    foreach (var v in unlockViews)
                                    {
                                        v.SetBackgroundColor(Color.Black);
                                    }
                                }
                                break;
                            case MotionEventActions.Cancel:
                            case MotionEventActions.Outside:
                                if (movingToUnlock == 3)
                                {
                                    ShowAlertPass();
                                    movingToUnlock = 0;
                                    foreach (var v in unlockViews)
                                    {
                                        v.SetBackgroundColor(Color.Black);
                                    }
                                }
                                else
                                {
                                    movingToUnlock = 0;
                                    foreach (var v in unlockViews)
                                    {
                                        v.SetBackgroundColor(Color.Black);
                                    }
                                }
                                break;
                        }

                    };
                }
                else

                {

                    ToMainActivity();
                }
            }
        }

        /// <summary>
        /// Fallback positioning for old SDKs: keeps the current size, puts x in the left margin and
        /// zeroes the right and bottom margins. It replaces the view's layout params with new
        /// RelativeLayout params.
        /// </summary>
        public void setLayoutX(View view, int x)
        {
            var marginLayoutParams = new ViewGroup.MarginLayoutParams(view.LayoutParameters);
            marginLayoutParams.SetMargins(x, marginLayoutParams.TopMargin, 0, 0);
            var layoutParams = new RelativeLayout.LayoutParams(marginLayoutParams);
            view.LayoutParameters = layoutParams;
        }

        public void setLayoutY(View view, int y)
        {
            var marginLayoutParams = new ViewGroup.MarginLayoutParams(view.LayoutParameters);
            marginLayoutParams.SetMargins(marginLayoutParams.LeftMargin, y, 0, 0);
            var layoutParams = new RelativeLayout.LayoutParams(marginLayoutParams);
            view.LayoutParameters = layoutParams;
        }
        /// <summary>
        /// Set in OnCreate from the "Loaded" extra. It decides both whether the unlock tutorial
        /// runs and whether ShowAlertPass shows its first-access alert.
        /// </summary>
        bool showFirstPwd = false;
        /// <summary>
        /// Waits 500 ms after creation before starting the unlock tutorial, so the window is in
        /// place first.
        /// </summary>
        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            Window.DecorView.PostDelayed(() =>
            {
                if (showFirstPwd)
                {
                    new TutorialUnlock(this).OnPostExecute();
                }
            }, 500);


        }

        /// <summary>
        /// Shared stop routine used before rebuilding or pausing: it stops every scanner in
        /// Scansione and the running eye-tracking task, if there is one.
        /// </summary>
        public void cancellaScansioni(){
            Scansione.StopAllScanner();
            if(eyetrackUtils != null)
            {
                if (eyetrackUtils.controlloOculareTask != null) eyetrackUtils.controlloOculareTask.stop();
            }
        }

        /// <summary>
        /// Scans every input device. The last virtual alphabetic keyboard is stored in
        /// DialogUtils.virtualKeyboard, and the last device whose description contains "external"
        /// is returned. With no such device under sequential scanning, a toast warns that no sensor
        /// was found and the method returns null.
        /// </summary>
        public InputDevice GetGameControllerIds()
        {
            int[] deviceIds = InputDevice.GetDeviceIds();
            InputDevice myDevice;
            InputDevice result = null;
            foreach (int deviceId in deviceIds)
            {
                myDevice = InputDevice.GetDevice(deviceId);

                if (myDevice.KeyboardType == InputKeyboardType.Alphabetic && myDevice.IsVirtual)
                    DialogUtils.virtualKeyboard = myDevice;
                if ((myDevice).ToString().Contains("external"))
                {
                    result = myDevice;
                }
            }
            if (result == null && Scansione.scansioneAttiva.tipo == TipoScansione.Sequenziale)
            {
                Toast.MakeText(this, Resource.String.tMsgNoSensorFounded, ToastLength.Short).Show();
                return null;
            }
            return result;

        }
        /// <summary>
        /// In manual scanning, presses of volume, home, app-switch and camera keys are consumed, so
        /// switches mapped to these keys do not also change volume or leave the app. Every other
        /// key-down is reported as not handled.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            bool result;
            if (Scansione.scansioneAttiva.manuale)
            {
                result = (keyCode == Keycode.VolumeDown || keyCode == Keycode.VolumeUp || keyCode == Keycode.Home || keyCode == Keycode.AppSwitch || keyCode == Keycode.Camera);
            }
            else
            {
                result = false;
            }
            if (result)
            {
                Console.WriteLine(keyCode.ToString() + " is keydown");
                return true;
            }
            return false;

        }
        /// <summary>
        /// Long presses of the volume keys are consumed in manual scanning so a held switch does
        /// not start the system's long-press action.
        /// </summary>
        public override bool OnKeyLongPress([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (Scansione.scansioneAttiva.manuale && (keyCode == Keycode.VolumeUp || keyCode == Keycode.VolumeDown))
            {
                return true;
            }

            return base.OnKeyLongPress(keyCode, e);
        }

        public override bool OnKeyShortcut([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (Scansione.scansioneAttiva.manuale && (keyCode == Keycode.VolumeUp || keyCode == Keycode.VolumeDown))
            {
                return true;
            }

            return base.OnKeyShortcut(keyCode, e);
        }

        /// <summary>
        /// While any scanning is enabled, every key-up is consumed. Automatic scanning treats any
        /// key release as a selection of the item being scanned. Manual scanning compares the
        /// release with each configured sensor: same key code, matching device name (or this
        /// device's build name), and held longer than the sensor's time. For example, with time
        /// 200, a key held for 350 ms fires. The sensor's function is then passed to the scanner as
        /// an action code.
        /// </summary>
        public override bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (Scansione.scansioneAttiva.tipo != TipoScansione.Disabilitata)
            {
                if (!Scansione.scansioneAttiva.manuale)
                {

                    if (e.Action == KeyEventActions.Up)
                    {
                        if (Scansione.scansioneAttiva.attualmenteScansionata != null)
                            Scansione.scansioneAttiva.attualmenteScansionata.getCurrentSelection();
                    }
                }
                else
                {
                    if (e.Action == KeyEventActions.Up)
                    {
                        foreach (Scansione.Sensore s in Scansione.scansioneAttiva.sensori)
                        {
                            Console.WriteLine(e.Device.Name);
                            // Each matching sensor fires, so two sensors set to the same key and
                            // device both act on one release.
                            if (e.KeyCode == s.tasto && (e.Device.Name == s.dispositivo || s.dispositivo == Android.OS.Build.Device) && (e.EventTime - e.DownTime) > s.time)
                            {

                                switch (s.funzione)
                                {
                                    case Scansione.FunzioneSensore.Avanzamento:
                                        if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                                            Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(0);
                                        break;
                                    case Scansione.FunzioneSensore.Selezione:
                                        if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                                            Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(2);
                                        break;
                                    case Scansione.FunzioneSensore.Esci:
                                        if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                                            Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(4);
                                        break;
                                    case Scansione.FunzioneSensore.Ritorna:
                                        if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                                            Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(1);
                                        break;
                                    case Scansione.FunzioneSensore.RitornaAInizioScansione:
                                        if (Scansione.scansioneAttiva.attualmenteScansionataM != null)
                                            Scansione.scansioneAttiva.attualmenteScansionataM.getCurrentSelection(3);
                                        break;
                                }
                            }
                        }
                    }
                }
                return true;
            }
            // With scanning disabled, Back is still consumed so the user cannot leave the board
            // with it.
            if (keyCode == Keycode.Back)
                return true;


            return base.OnKeyUp(keyCode, e);
        }

        /// <summary>
        /// Callback from the speech engine start. On success it applies the language stored under
        /// "ActualLang", if any, and speaks any pending sentence, replacing whatever is queued. On
        /// failure it reports the engine as Closed and, once per activity, offers to install voice
        /// data. The casts only hold if SpeechText is a TextToSpeech.
        /// </summary>
        public void OnInit(OperationResult status)
        {
            if (status.Equals(OperationResult.Success))
            {
                Settings s = new Settings(this, "DATA", new SettingsOb(SecurityController.Salt, PackageName, Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
                if (s.GetString("ActualLang", "") != "")
                {
                    LanguageAvailableResult t = ((TextToSpeech)SpeechText).SetLanguage(new Locale(s.GetString("ActualLang", "")));
                }
                if (!String.IsNullOrEmpty(tmpFraseDaLeggere))
                    ((TextToSpeech)SpeechText).Speak(tmpFraseDaLeggere, QueueMode.Flush, new System.Collections.Generic.Dictionary<string, string>());

            }
            else
            {
                Console.WriteLine("Errore catturato in OnInit ");
                if (SpeechText != null)
                {
                    SpeechText.OnSpeakStateChanged(new DialogSpeechText.SpeakStateChangedEventArgs(DialogSpeechText.SpeakState.Closed));
                    if (!alertNoVoiceShowed)
                        ShowNoTTSAlert();
                }
            }
        }

        /// <summary>
        /// The flag is set before the alert is shown, so a second failure cannot stack another
        /// dialog. On confirmation the TTS data install action is started; if that throws, for
        /// example because no activity can handle it, the store page of the speech engine is opened
        /// instead.
        /// </summary>
        void ShowNoTTSAlert()
        {
            alertNoVoiceShowed = true;
            DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertErrorTitle), Resources.GetString(Resource.String.alertMsgNoVoiceFounded), true, (res) =>
            {
                try
                {
                    Intent installTTSIntent = new Intent();
                    installTTSIntent.SetAction("android.speech.tts.engine.INSTALL_TTS_DATA");
                    StartActivity(installTTSIntent);
                }
                catch (Exception x)
                {
                    Console.WriteLine(x);
                    Intent openPlayStore = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://market.android.com/details?id=com.google.android.tts"));
                    StartActivity(openPlayStore);
                }
            }, this);
        }

        /// <summary>
        /// Returns true only if the grid has cells and at least one scannable view of type Cella.
        /// StampaCancella cells are not counted here, unlike in RiassegnazioneId, so a grid whose
        /// only scannable cell is StampaCancella returns false.
        /// </summary>
        public bool CheckRiassegnazioneId(){
            if (griglia.cells.Count == 0)
                return false;
            List<CellaView> celleMod = new List<CellaView>();
            foreach (CellaView cv in griglia.viewCelle){
                if (cv.scansionabile && cv.tipo == TipoCella.Cella)
                    celleMod.Add(cv);
            }
            if(celleMod.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Groups the scannable cells into scan rows (or columns in column mode) and renumbers
        /// them. The top cell, with the tallest cell winning a tie, starts a group; cells whose
        /// vertical span fits inside it join the group, minus any that sit below another candidate
        /// overlapping it horizontally. Groups are sorted by their first cell and numbered from 0
        /// along each row. Example: a cell spanning rows 0–1 at x = 0, plus cells (1,0) and (1,1),
        /// gives the groups [tall, (1,0)] and [(1,1)], numbered 0, 1, 2.
        /// </summary>
        public bool RiassegnazioneId(){
            //Questa funzione riassegna le CellViewID di ogni cella scansionabile di questa griglia, ponendole in ordine come se fosse un elemento in una matrice di dimensioni NumElementi * NumStratiCommunque

      if (griglia.cells.Count == 0)
        return false;
			List<CellaView> celleMod = new List<CellaView>();
      foreach (CellaView cv in griglia.viewCelle)
      {
        if (cv.scansionabile && (cv.tipo == TipoCella.Cella || cv.tipo == TipoCella.StampaCancella))
          celleMod.Add(cv);
      }
      // Replaced on every call; the row/column scanning tasks read this list of groups.
      Scansione.scansioneAttiva.righeColonne = new List<List<CellaView>>();
      CellaView primoDellaLista = findFirst(celleMod);

	    // Null comes back only when no scannable Cella or StampaCancella exists, so there is
	    // nothing to scan.
	    if (primoDellaLista == null)
	      return false;
      // Per ogni cella trovo tutte quelle della stessa riga o colonna. Poi rimuovo da
      // celleMod tutte queste celle. Creo una lista di liste con questa riga o colonna e la metto in ordine
      // (primaRiga,primaColonna) e riapplico il tutto. Lista di liste ===> quando è 0 riassegna.

      while (celleMod.Count > 0)
      {
        // Candidates whose whole span lies inside the span of the group's first cell, along the
        // scan axis.
        List<CellaView> cellCambiate = new List<CellaView>();
        List<CellaView> celleDaMettereInOrdine = new List<CellaView>();
        celleDaMettereInOrdine.Add(primoDellaLista);
        celleMod.Remove(primoDellaLista);

        if (!Scansione.scansioneAttiva.colonne)
        {
          foreach (CellaView c in celleMod)
            if (c.Primo.Y >= primoDellaLista.Primo.Y && c.Ultimo.Y <= primoDellaLista.Ultimo.Y)
              cellCambiate.Add(c);
        }
        else
        {
          foreach (CellaView c in celleMod)
            if (c.Primo.X >= primoDellaLista.Primo.X && c.Ultimo.X <= primoDellaLista.Ultimo.X)
              cellCambiate.Add(c);
        }

        List<CellaView> tmpList = new List<CellaView>(); //Sto bufferando la lista di celle. se una cella
                                                         //non è interna alle altre, la metto
                                                         // nel buffer

        if (!Scansione.scansioneAttiva.colonne)
        {
          foreach (CellaView c1 in cellCambiate)
          {
            foreach (CellaView c2 in cellCambiate)
            {
              if (c2.Primo.Y > c1.Ultimo.Y && ((c2.Primo.X >= c1.Primo.X && c2.Primo.X <= c1.Ultimo.X) || (c2.Ultimo.X >= c1.Primo.X && c2.Ultimo.X <= c1.Ultimo.X) || (c2.Primo.X <= c1.Primo.X && c2.Ultimo.X >= c1.Ultimo.X)))
                tmpList.Add(c2);
            }
          }
        }
        else
        {
          foreach (CellaView c1 in cellCambiate)
          {
            foreach (CellaView c2 in cellCambiate)
            {
              if (c2.Primo.X > c1.Ultimo.X && ((c2.Primo.Y >= c1.Primo.Y && c2.Primo.Y <= c1.Ultimo.Y) || (c2.Ultimo.Y >= c1.Primo.Y && c2.Ultimo.Y <= c1.Ultimo.Y) || (c2.Primo.Y <= c1.Primo.Y && c2.Ultimo.Y >= c1.Ultimo.Y)))
                tmpList.Add(c2);
            }
          }
        }

        // The same cell may have been added to tmpList more than once; removing it again has no
        // effect.
        foreach (CellaView c in tmpList)
          cellCambiate.Remove(c);
        foreach (CellaView c in cellCambiate)
          celleDaMettereInOrdine.Add(c);
        // Every grouped cell leaves the pool, so the loop ends once each scannable cell belongs to
        // exactly one group.
        foreach (CellaView c in celleDaMettereInOrdine)
          celleMod.Remove(c);
        Scansione.scansioneAttiva.righeColonne.Add(celleDaMettereInOrdine);
        primoDellaLista = findFirst(celleMod);
      }
      //Ora per ogni riga calcolo prima riga e rimetto le colonne in ordine

      int j = 0;
      // Groups are ordered by the position of their first cell, which findFirst chose as the
      // top-most (or left-most) cell of the group.
      List<List<CellaView>> provaOrdinamento = new List<List<CellaView>>();
      if (!Scansione.scansioneAttiva.colonne)
      {
        foreach (List<CellaView> lcv in Scansione.scansioneAttiva.righeColonne.OrderBy(c => c[0].Primo.Y))
        {
          provaOrdinamento.Add(lcv);
        }
      }
      else
      {
        foreach (List<CellaView> lcv in Scansione.scansioneAttiva.righeColonne.OrderBy(c => c[0].Primo.X))
        {
          provaOrdinamento.Add(lcv);
        }
      }
      Scansione.scansioneAttiva.righeColonne = provaOrdinamento;

      // Each ScanView is matched through the cell's old ID, which preparaCelle copied into
      // ScanView.Id, before the cell gets its new number. So scanViews ends up in the new scan
      // order, and a ScanView with no matching cell is dropped.
      List<ScanView> tmpNuovoScView = new List<ScanView>();
      for (int i = 0; i < Scansione.scansioneAttiva.righeColonne.Count; i++)
      {
        if (!Scansione.scansioneAttiva.colonne)
        {
          foreach (CellaView c in Scansione.scansioneAttiva.righeColonne[i].OrderBy(c => c.Primo.X))
          {
            foreach (ScanView scv in Scansione.scansioneAttiva.scanViews)
              if (scv.Id == c.ID)
                tmpNuovoScView.Add(scv);
            c.ID = j;
            j++;
          }
        }
        else
        {
          foreach (CellaView c in Scansione.scansioneAttiva.righeColonne[i].OrderBy(c => c.Primo.Y))
          {
            foreach (ScanView scv in Scansione.scansioneAttiva.scanViews)
              if (scv.Id == c.ID)
                tmpNuovoScView.Add(scv);
            c.ID = j;
            j++;
          }
        }
      }
      Scansione.scansioneAttiva.scanViews = tmpNuovoScView;
      return true;
    }

    /// <summary>
    /// Picks the cell with the smallest starting row (or column). On a tie it takes the taller (or
    /// wider) cell, and among equal sizes the later one in the list, because of &gt;=. An empty
    /// list returns null.
    /// </summary>
    public CellaView findFirst(List<CellaView> celle){
      if (celle.Count > 0)
      {
        CellaView primoDellaLista = celle[0];
        foreach (CellaView c in celle)
        {
          if (!Scansione.scansioneAttiva.colonne)
          {
            if (c.Primo.Y < primoDellaLista.Primo.Y || (c.Primo.Y == primoDellaLista.Primo.Y && (c.Ultimo.Y - c.Primo.Y) >= (primoDellaLista.Ultimo.Y - primoDellaLista.Primo.Y)))
              primoDellaLista = c;
          }
          else
          {
            if (c.Primo.X < primoDellaLista.Primo.X || (c.Primo.X == primoDellaLista.Primo.X && (c.Ultimo.X - c.Primo.X) >= (primoDellaLista.Ultimo.X - primoDellaLista.Primo.X)))
              primoDellaLista = c;
          }
        }
        return primoDellaLista;
      }
      return null;
    }

    /// <summary>
    /// Starts MainActivity, removes this activity from DActivityManager's list and closes it; every
    /// load failure in this class ends here.
    /// </summary>
    public virtual void ToMainActivity(){ //Questa funzione torna il controllo all'activity principale
        Intent intent = new Intent(this, typeof(MainActivity));
        StartActivity(intent);
        DActivityManager.removeActivity();
        Finish();
    }
    /// <summary>
    /// Rebuilds gv for the current griglia. It clears the old children, lays out each cell in a
    /// columns×rows grid, wraps scannable cells in ScanViews, and creates or reuses the bench
    /// views. Then, 500 ms later, it sets up prediction, renumbers and starts scanning, and on the
    /// next post runs the grid commands and attaches click handlers.
    /// </summary>
    public void preparaCelle()
    {
      if(liveViewCell != null){
        liveViewCell.Running = false;
        liveViewCell = null;
      }
      bool libero = false;
      // When a multimedia bench exists, children are removed one by one from the front, and the
      // multimedia view is skipped and hidden. It stays inside gv so it can be reused, and the
      // loop ends when that view is the only child left or gv is empty.
      if(bancoMultimediaView == null)
        gv.RemoveAllViews();  
      else
      {
        while (!libero)
        {

          int RemoveI = 0;
          if (gv.ChildCount > 0)
          {
              if (gv.ChildCount == 1)
              {
                  if (gv.GetChildAt(0) == (View)bancoMultimediaView)
                  {
                      bancoMultimediaView.Visibility = ViewStates.Gone;
                      libero = true;
                  }
      
                  else
                  {
                      gv.RemoveViewAt(RemoveI);
                      libero = true;
                  }
              }
              else
              {  
                  if (gv.GetChildAt(0) == (View)bancoMultimediaView)
                  {
                      bancoMultimediaView.Visibility = ViewStates.Gone;
                      RemoveI = 1;
                  }
                      gv.RemoveViewAt(RemoveI);
              }
          }
          else
              libero = true;
        }
      }

      if (griglia == null){
          Toast.MakeText(this, Resource.String.tMsgErrorLoadingGrid, ToastLength.Short).Show();
          ToMainActivity();
          return;
      }
      // Emptied here and refilled in cell order below; RiassegnazioneId reorders it later.
      Scansione.scansioneAttiva.scanViews = new List<ScanView>();
      if (!String.IsNullOrEmpty(griglia.pathBackground))
          gv.sfondoPath = GrigliaUtils.pathStrutture + "/Griglie/" + griglia.name + "/Immagini/" + griglia.pathBackground;
      else
          gv.sfondoPath = "";
      gv.backColor1 = new Android.Graphics.Color(griglia.backColor);
      gv.estendi = griglia.backgroundExtend;
      gv.mantieniProporzioni = griglia.backgroundProportion;
      // prepared is cleared on every rebuild. The first delayed pass to complete sets it again,
      // unless the grid has haSalta, so any later pending pass from earlier calls returns early.
      gv.primoDisegno = true;
      bancoPresente = false;
      gv.prepared = false;
      griglia.viewCelle = new List<CellaView>();
      currentSheetBench = TipoCella.Cella;
      // Example of the sizing below: width 1248, padding 10, 8 columns gives deltaX = 1228 / 8 =
      // 153.5, deltaXt = 1228 − 153×8 = 4, resX = (int)(0.5×8) = 4. A cell two columns wide is
      // 2×153 + 4×2/8 = 307 px, and column 2 starts at 10 + 2×153.5 = 317.
      foreach (Cell c in griglia.cells)
      {
        CellaView cv = c.SerializableCellaToCella(this, griglia.name);
        
        if (cv.tipo == TipoCella.Eyetracker)
        {
          // An eye-tracker cell is wrapped in a live view, and the last one found is kept in
          // liveViewCell so it can be run after setup.
          cv = new CellaLiveView(this, cv);
          liveViewCell = (CellaLiveView)cv;
        }

        // No padding for the same two device models that skip the 20 px margin in OnCreate.
        int padding = 10;
        if ((Android.OS.Build.Manufacturer + Android.OS.Build.Model == "rockchipR70AC") || Android.OS.Build.Manufacturer + Android.OS.Build.Model == "rockchipDIALOG Dpocket")
          padding = 0;

        float deltaX = ((gv.LayoutParameters.Width - (padding * 2)) / (float)griglia.columns);
        float deltaY = ((gv.LayoutParameters.Height - (padding * 2)) / (float)griglia.rows);
        // deltaXt/deltaYt are the pixels left over after whole-pixel columns/rows. Positions
        // spread them evenly per column/row, while sizes use resX/resY, the same leftover as an
        // integer shared in proportion to the span.
        float deltaXt = gv.LayoutParameters.Width - (2 * padding) - ((int)Math.Truncate(deltaX) * griglia.columns);
        float deltaYt = gv.LayoutParameters.Height - (2 * padding) - ((int)Math.Truncate(deltaY) * griglia.rows);

        int resX = (int)Math.Truncate((deltaX - Math.Truncate((double)deltaX))*griglia.columns);
        int resY = (int)Math.Truncate((deltaY - Math.Truncate((double)deltaY))*griglia.rows);
        
        cv.LayoutParameters = new ViewGroup.LayoutParams(((cv.Ultimo.X - cv.Primo.X + 1) * (int)Math.Truncate(deltaX)) + (resX * (cv.Ultimo.X - cv.Primo.X + 1) / griglia.columns)
          ,((cv.Ultimo.Y - cv.Primo.Y + 1) * (int)Math.Truncate(deltaY)) + (resY * (cv.Ultimo.Y - cv.Primo.Y + 1) / griglia.rows));
        cv.cellaIn = CellaIn.Griglia;
        ScanView scanView = new ScanView(this);
        // Scannable Cella and StampaCancella cells are placed through a ScanView at the cell's
        // origin and the cell sits inside it; every other cell is placed directly in gv.
        if (cv.scansionabile && (cv.tipo == TipoCella.Cella || cv.tipo == TipoCella.StampaCancella))
        {
          scanView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
          scanView.SetGravity(GravityFlags.Center);
          scanView.SetVerticalGravity(GravityFlags.CenterVertical);

          if ((int)Android.OS.Build.VERSION.SdkInt > 8)
            {
                scanView.SetX(padding + cv.Primo.X * ((int)Math.Truncate(deltaX) + (deltaXt / griglia.columns)));
                scanView.SetY(padding + cv.Primo.Y * ((int)Math.Truncate(deltaY) + (deltaYt / griglia.rows)));
            }
            else
            {
                setLayoutX(scanView,(int)(padding + cv.Primo.X * ((int)Math.Truncate(deltaX) + (deltaXt / griglia.columns))));
                setLayoutY(scanView,(int)(padding+cv.Primo.Y * ((int)Math.Truncate(deltaY) + (deltaYt / griglia.rows))));
            }
        }
        else
        {
            if ((int)Android.OS.Build.VERSION.SdkInt > 8)
            {
                cv.SetX(padding + cv.Primo.X * ((int)Math.Truncate(deltaX) + (deltaXt / griglia.columns)));
                cv.SetY(padding + cv.Primo.Y * ((int)Math.Truncate(deltaY) + (deltaYt / griglia.rows)));
            }
            else
            {
                setLayoutX(cv, (int)(padding + cv.Primo.X * ((int)Math.Truncate(deltaX) + (deltaXt / griglia.columns))));
                setLayoutY(cv, (int)(padding + cv.Primo.Y * ((int)Math.Truncate(deltaY) + (deltaYt / griglia.rows))));
            }
        }
        // Text is cleared on StampaCancella cells.
        if(cv.tipo == TipoCella.StampaCancella)
          cv.testo = "";
        griglia.viewCelle.Add(cv);
        if (cv.scansionabile && (cv.tipo == TipoCella.Cella || cv.tipo == TipoCella.StampaCancella))
          {
              scanView.AddView(cv);
              // ScanView.Id copies the cell's ID; RiassegnazioneId relies on this link to reorder
              // scanViews.
              scanView.Id = cv.ID;
              gv.AddView(scanView);
              Scansione.scansioneAttiva.scanViews.Add(scanView);
          }
          else
          {
              gv.AddView(cv);
          }
        // Only cell types with a positive enum value take part in bench handling; of these, Testo,
        // Simboli, Calcoli and MultimediaContents are handled below.
        if ((int)cv.tipo > 0)
        {
          //Creazione dei banchi. Vengono create istanze unici cosicchè quando si passa dalla visualizzazione di un banco all'altro basta togliere il banco attualmente presente dal
          //gv e poi aggiungere l'altro dall'unica istanza del tipo corretto e settare i boolean.
          int t = (int)(DialogUtils.rapportoDimensioni * 1);
          if (t % 2 != 0) t += 1;
          if (cv.tipo == TipoCella.Testo)
          {
            // The first text bench is created here; later grids reuse the same view with
            // AssegnaCella and keep its content. A named open document brings back its label, and
            // the name editor too while renaming.
            if (bancoTestoView == null)
            {
              bancoPresente = true;
              currentSheetBench = TipoCella.Testo;
              CBanco = cv;
              bancoTestoView = new BancoTestiView(this, cv, t);
              gv.AddView(bancoTestoView);
              if (cv.nascosta)
                  bancoTestoView.Visibility = Android.Views.ViewStates.Invisible;
                  
              else
                  bancoTestoView.Visibility = Android.Views.ViewStates.Visible;
              bancoTestoView.Click += (object s, EventArgs e) =>
              {
              };
              bancoTestoView.Touch += (object s, View.TouchEventArgs e) =>
              {
              };
            }
            else
            {
              bancoPresente = true;
              currentSheetBench = TipoCella.Testo;
              CBanco = cv;
              bancoTestoView.AssegnaCella(this, cv, t);
              gv.AddView(bancoTestoView);

              if (cv.nascosta)
                  bancoTestoView.Visibility = Android.Views.ViewStates.Invisible;
                  
              else
                  bancoTestoView.Visibility = Android.Views.ViewStates.Visible;
              if (bancoTestoView.ActualDocument != null && !String.IsNullOrEmpty(bancoTestoView.ActualDocument.nome)) {
                  gv.AddView(bancoTestoView.getLabel());
                  if (bancoTestoView.Mode == SheetBenchMode.Renaming) {
                      gv.AddView(bancoTestoView.getEditor());
                  }
              }
              // After layout, focus goes to the text bench unless its name is being edited, so the
              // name editor keeps focus.
              bancoTestoView.Post(() => {if (bancoTestoView.Mode != SheetBenchMode.Renaming) bancoTestoView.RequestFocus(); });
            }
          }
          // A new symbols bench starts with one empty symbol in the cell's font, size and color. A
          // reused bench keeps its symbols and moves to the new cell.
          if (cv.tipo == TipoCella.Simboli)
          {
            bancoPresente = true;
            currentSheetBench = TipoCella.Simboli;
            CBanco = cv;
            if (bancoSimboliView != null)
            {
              bancoSimboliView.AssegnaNuovaCella(this, cv, t);
            }
            else
            {
              bancoSimboliView = new BancoSimboliView(this, cv, t);
              bancoSimboliView.AddFirstEmptySimbol(this,CBanco.Xml_sizeFont, Fonts.getFontByName(CBanco.Xml_tipoFont), CBanco.textColor);
            }
            gv.AddView(bancoSimboliView);
            if (cv.nascosta)
              bancoSimboliView.Visibility = Android.Views.ViewStates.Invisible;
            else
              bancoSimboliView.Visibility = Android.Views.ViewStates.Visible;
          }
          // One calculations bench is kept; on later grids it is reinitialised for the new cell
          // and added to gv again.
          if (cv.tipo == TipoCella.Calcoli)
          {
            bancoPresente = true;
            currentSheetBench = TipoCella.Calcoli;
            CBanco = cv;
            if (bancoCalcoliView == null)
            {
              bancoCalcoliView = new BancoCalcoliView(this, cv, t);
              gv.AddView(bancoCalcoliView);

              if (cv.nascosta)
                  bancoCalcoliView.Visibility = Android.Views.ViewStates.Invisible;

              else
                  bancoCalcoliView.Visibility = Android.Views.ViewStates.Visible;
              bancoCalcoliView.Click += (object s, EventArgs e) =>
              {
              };
              bancoCalcoliView.Touch += (object s, View.TouchEventArgs e) =>
              {

              };
            }
            else
            {
              bancoCalcoliView.Initialize(this, cv, t);
              gv.AddView(bancoCalcoliView);

              if (cv.nascosta)
                  bancoCalcoliView.Visibility = Android.Views.ViewStates.Invisible;

              else
                  bancoCalcoliView.Visibility = Android.Views.ViewStates.Visible;
            }
          }
          // The multimedia view survives the clearing loop, so here it is resized and moved inside
          // the cell, inset by padding1 on each side. For t = 8 and rapportoDimensioni = 7.8,
          // padding1 = 4 + 7 = 11, so a 307 px cell gives a 285 px view. currentSheetBench is left
          // unchanged for this type.
          if (cv.tipo == TipoCella.MultimediaContents)
          {
            bancoPresente = true;
            
            if (bancoMultimediaView != null)
            {
                int padding1 = t / 2 + (int)DialogUtils.rapportoDimensioni;
                bancoMultimediaView.LayoutParameters.Width = cv.LayoutParameters.Width - (padding1 * 2);
                bancoMultimediaView.LayoutParameters.Height = cv.LayoutParameters.Height - (padding1 * 2);
                bancoMultimediaView.Visibility = ViewStates.Visible;
                gv.BringChildToFront(bancoMultimediaView);
                bancoMultimediaView.SetX(cv.GetX() + padding1);
                bancoMultimediaView.SetY(cv.GetY()+ padding1);
            }
            else
            {
                bancoMultimediaView = new BancoMultimediaView(this, cv, t);
                gv.AddView(bancoMultimediaView);
            }

                if (cv.nascosta)
                    bancoMultimediaView.Visibility = ViewStates.Invisible;
                else
                    bancoMultimediaView.Visibility = ViewStates.Visible;
            
          }
        }
      }
            // Waits 500 ms so the new views are laid out before prediction, scanning and commands
            // start.
            gv.PostDelayed(()
            => {
          if (gv.prepared)
          {
                return;
          }
          if (currentSheetBench == TipoCella.Testo || currentSheetBench == TipoCella.Simboli)
          {

                // Prediction is set up only when the grid has prediction cells and the bench is
                // for text or symbols. The text bench gets a new PredictionManager, and the
                // listener of the old one is reset first; the symbols bench resets and re-creates
                // its own.
                var prediCells = griglia.GetOnlyPredictionCells();
                
                if(prediCells.Length != 0){
                    if (currentSheetBench == TipoCella.Testo) {//è un banco di testo
                      if(predictionManager!=null)
                            predictionManager.ResetListener();
                      predictionManager = new PredictionManager(this);
                      predictionManager.SetListener(bancoTestoView);
                    }
                    else{ //è un banco simboli
                        bancoSimboliView.ResetPredictionManager();
                        bancoSimboliView.InitializePredictionManager(this);
                    }
                }
            }
            List<List<string>> comandiGriglia = new List<List<string>>();
            foreach (Command c in griglia.commands)
            {
                comandiGriglia.Add(c.ToStringList());
            }
            // Scanners are stopped before renumbering so no running task uses the old scan order;
            // scanning starts again only if there is something scannable.
            cancellaScansioni();
            if (RiassegnazioneId()) //Se le celle viewCelle sono scansionabili...
            {
              AvviaScansione();
            }

            gv.Invalidate();

            // Grid-level commands run with no source cell. The previous grid is disposed only
            // after the new one is on screen.
            gv.Post(() => {
                if (gv.prepared) {
                    return;
                }
                EseguiComandi(comandiGriglia, null);
                if (grigliaPrecedente != null && grigliaPrecedente != griglia)
                    grigliaPrecedente.Dispose();

                foreach (CellaView c in griglia.viewCelle)
                {

                    // Clicks are ignored while speech is active unless the cell has
                    // haPausaLettura. A cell with haSalta stops scanning before its action runs.
                    // Afterwards the enclosing ScanView is unselected and returned to normal
                    // scale.
                    c.Click += (sender, e) =>
                    {
                        if (!c.haPausaLettura() && SpeechText.State != DialogSpeechText.SpeakState.Closed) return;

                        if (c.haSalta())                        
                        {
                            cancellaScansioni();
                        }
                        eseguiClick(c);
                        if (c.Parent is ScanView)
                        {
                            ((ScanView)c.Parent).selezionata = false;
                            ((ScanView)c.Parent).setScanParameters(0);
                            if (Scansione.scansioneAttiva.ingrandisciCella)
                            {
                                ((ScanView)c.Parent).ScaleX = 1f;
                                ((ScanView)c.Parent).ScaleY = 1f;
                            }
                        }
                    };
                }

                // A grid with haSalta never sets prepared, so every pending pass for it runs in
                // full.
                if (!griglia.haSalta()) gv.prepared = true;
            });
            if(liveViewCell != null){
              liveViewCell.Run();
            }
          },500);
    }

    /// <summary>
    /// Clears any scan highlight, then starts the task for the configured scan type. Manual
    /// variants are only constructed, while automatic ones are also executed. Block scanning has
    /// its own tasks. Eye tracking is handled by EyetrackUtils, and any other type falls back to
    /// touch events.
    /// </summary>
    public void AvviaScansione()
    {
      //Chiamo la funzione Descansiona di Scansione.cs, che si comporterà in maniera differente in base alle condizioni, si veda Scansione.cs
      Descansiona(scansioneAttiva.scanViews);
      switch (scansioneAttiva.tipo)
      {
        case TipoScansione.Sequenziale:
          if(scansioneAttiva.manuale)
          {
            if (!scansioneAttiva.blocchiAttivati) new ScansioneSequenzialeTaskM(this);
            else new ScansioneSequenzialeABlocchiTaskM(this);
          }
          else
          {
            if (!scansioneAttiva.blocchiAttivati) new ScansioneSequenzialeTask(this).Execute();
            else new ScansioneSequenzialeABlocchiTask(this).Execute();
          }
          break;
        case TipoScansione.RigaColonna:
          if(scansioneAttiva.manuale)
          {
            if (!scansioneAttiva.blocchiAttivati) new ScansioneRigheColonneTaskM(this);
            else new ScansioneRigheColonneABlocchiTaskM(this);
          }
          else
          {
            if (!scansioneAttiva.blocchiAttivati) new ScansioneRigheColonneTask(this).Execute();
            else new ScansioneRigheColonneABlocchiTask(this).Execute();
          }

          break;
        case TipoScansione.EyeTracking: //L'EyeTracking è unico per la griglia principale dell'utente con scansione abilitata ed è gestito in EyetrackUtils
          break;
        case TipoScansione.Disabilitata: //Nessuna scansione, si usano gli eventi touch
        default:
          attivaEventiTouch(this);
          break;
      }
    }

    /// <summary>
    /// Sends the clicked cell's content to the current bench, if the cell writes to benches, and
    /// then runs the cell's own commands. The commands run even when there is no bench.
    /// </summary>
    public void eseguiClick(CellaView c){
      //Iniziamo azioni sui bench.
      if (bancoPresente && null != CBanco && c.scrittura_banco && currentSheetBench == TipoCella.Simboli)
      {
          //La cella è di tipo scrittura_banco e il banco a cui scrivere è di tipo Simboli
          if ((null != c && (!String.IsNullOrEmpty(c.pathImmagine) || c.testo.Length > 1)))
          {
              // Text with more than one character, or any image, becomes a whole symbol, with
              // newlines turned into spaces. Text ending in a space also appends an empty symbol,
              // so "ciao " adds "ciao " and then a new empty slot.
              bancoSimboliView.AggiungiSimbolo(this, c.testo.Replace('\n', ' '), c.pathImmagine, maiuscOn);
              if (c.testo.Count() > 0 && c.testo.ToCharArray()[c.testo.Length - 1] == ' ') //se l'ultimo carattere è uno spazio creo un simbolo vuoto
              {
                  bancoSimboliView.AddEmptySimbol(this, CBanco.Xml_sizeFont, Fonts.getFontByName(CBanco.Xml_tipoFont), CBanco.textColor);
              }
          }
          else
          {
              // A single character is added to the last symbol in Editing mode, cased by maiuscOn,
              // e.g. "a" with ToUpper adds "A". In any other mode it is appended to the bench's
              // editor.
              if (c.testo != "")
              {
                if(bancoSimboliView.Mode == SheetBenchMode.Editing) {
                    string testo = c.testo;
                    switch (maiuscOn)
                    {
                        case UpperCases.ToUpper:
                            testo = testo.ToUpper();
                            break;
                        case UpperCases.ToLower:
                            testo = testo.ToLower();
                            break;
                        default:
                            break;
                    }

                    bancoSimboliView.AddTextAtLastSymbol(testo.Replace('\n', ' '));
                    var any = bancoSimboliView.ListaSimboli.Count == 1;
                }

                else {
                    EditText editor = bancoSimboliView.getEditor();
                    editor.Text = editor.Text + c.testo;
                }
              }           
          }
      }

      // Stops word-by-word reading, then keeps only the bench text from before this write in
      // storicoTesti, which is replaced on every write, and writes the cell text with the current
      // case setting.
      if (bancoPresente && null != CBanco && c.scrittura_banco && currentSheetBench == TipoCella.Testo && c.testo != "")
      {
          if(SpeechTextUtils.speechWordTask != null){
              SpeechTextUtils.speechWordTask.Stop();
          }
          if (bancoTestoView != null)
          {
              storicoTesti = new List<string>();
              storicoTesti.Add(((TextView)bancoTestoView).Text);
              bancoTestoView.Scrivi(c.testo, maiuscOn);
              
          }
      }
      // The condition also accepts image-only cells, but only the cell's text is written to the
      // calculations bench.
      if (bancoPresente && null != CBanco && c.scrittura_banco && currentSheetBench == TipoCella.Calcoli &&
          (c.testo != "" || c.pathImmagine != ""))
      {
          if(SpeechTextUtils.speechWordTask != null){
              SpeechTextUtils.speechWordTask.Stop();
          }
          if (bancoCalcoliView != null)
        {
            bancoCalcoliView.Scrivi(c.testo);
        }
      }

      EseguiComandi(c.comandi,c);

    }
    /// <summary>
    /// Passes the commands and their source cell to a new RunCommandsTask; cv is null for
    /// grid-level commands.
    /// </summary>
    public void EseguiComandi(List<List<string>> comandi, CellaView cv){
      new RunCommandsTask(this, cv, comandi);
    }
    /// <summary>
    /// Recomputes the size unit from the current grid height, then on Result.Ok reloads the current
    /// grid from pathBase/Strutture/&lt;structure&gt;/Griglie/&lt;grid&gt;/&lt;grid&gt;.dgr.
    /// requestCode is used as the grid's index in the structure. If that index fails, the error is
    /// saved and the current griglia is rebuilt unchanged; other errors are only saved.
    /// </summary>
    protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
    {
      base.OnActivityResult(requestCode, resultCode, data);
      if (gv != null && gv.Height != 0)
        DialogUtils.rapportoDimensioni = gv.Height / 100f;

      //Questa funzione aggiorna la griglia corrente coi dati nuovi ricevuti da un'altra activity (per esempio GriglieDisponibili).
      try
      {
        if (resultCode.Equals(Result.Ok))
        {
              Grid g = Grid.Carica(GrigliaUtils.pathBase + "/Strutture/" + attuale.Name + "/Griglie/" + griglia.name + "/" + griglia.name + ".dgr", this);
              if (g != null)
              {
                  try
                  {
                      attuale.griglie[requestCode] = g;
                      griglia = attuale.griglie[requestCode];

                  }
                  catch (System.Exception e)
                  {
                      DialogUtils.SaveError(this.GetType().ToString(), e.Message + "\n" + e.Data);
                  }
                  preparaCelle();
              }
        }
      }
      catch (System.Exception e) {
          DialogUtils.SaveError(this.GetType().ToString(), e.Message + "\n" + e.Data);
      }
    }
    /// <summary>
    /// Disposes the CellaView and ScanView children directly inside gv without removing them; bench
    /// views are left alone.
    /// </summary>
    public void DisposeChilds(){
      for (int i = 0; i < gv.ChildCount; i++){
          if((gv.GetChildAt(i) is CellaView) || (gv.GetChildAt(i) is ScanView)){
            gv.GetChildAt(i).Dispose();
          }else System.Console.WriteLine("No Dispose: is a bench");
      }
    }
    /// <summary>
    /// Works only when a bench is shown and the requested type differs from it. The current bench
    /// view is removed, and the target bench is created or reused inside the CBanco cell. Symbols
    /// already in the symbols bench are copied and loaded again before an empty symbol is appended.
    /// Any other target type leaves no bench on screen while currentSheetBench keeps the old type.
    /// </summary>
    public void CambiaBanco(TipoCella tipo){
      if( currentSheetBench != tipo && bancoPresente && currentSheetBench != TipoCella.Cella){ //cambio banco
        switch (currentSheetBench)
        {
            case TipoCella.Testo:
                try{ gv.RemoveView(bancoTestoView);}catch{}
                break;
            case TipoCella.Simboli:
                try{ gv.RemoveView(bancoSimboliView); }catch{}
                break;
            case TipoCella.Calcoli:
                try{ gv.RemoveView(bancoCalcoliView);}catch{}
                break;
        }
        int t = (int)(DialogUtils.rapportoDimensioni * 1);
        if (t % 2 != 0) t += 1;
        if (tipo == TipoCella.Testo){
          if (bancoTestoView == null){
            bancoPresente = true;
            currentSheetBench = TipoCella.Testo;
            bancoTestoView = new BancoTestiView(this, CBanco, t);
            gv.AddView(bancoTestoView);
            bancoTestoView.Click += (object s, EventArgs e) =>
            {
            };
            bancoTestoView.Touch += (object s, View.TouchEventArgs e) =>
            {
            };
          }else{
            bancoPresente = true;
            currentSheetBench = TipoCella.Testo;
            bancoTestoView.AssegnaCella(this, CBanco, t);
            gv.AddView(bancoTestoView);
            bancoTestoView.Post(() => bancoTestoView.RequestFocus());
          }
        }
        if (tipo == TipoCella.Simboli)
        {
          bancoPresente = true;
          currentSheetBench = TipoCella.Simboli;
          List<Simbolo> listaSimboliTemp = new List<Simbolo>();
          if (bancoSimboliView != null){
            listaSimboliTemp = new List<Simbolo>(bancoSimboliView.ListaSimboli);
            bancoSimboliView.AssegnaNuovaCella(this, CBanco, t);
          }
          else
            bancoSimboliView = new BancoSimboliView(this, CBanco, t);
          bancoSimboliView.caricaSimboliPrecedenti(listaSimboliTemp, this, CBanco.Xml_sizeFont, Fonts.getFontByName(CBanco.Xml_tipoFont), CBanco.textColor);
          gv.AddView(bancoSimboliView);
          bancoSimboliView.AddEmptySimbol(this, CBanco.Xml_sizeFont, Fonts.getFontByName(CBanco.Xml_tipoFont), CBanco.textColor);
                }
                if (tipo == TipoCella.Calcoli){
                    bancoPresente = true;
                    currentSheetBench = TipoCella.Calcoli;
                    if (bancoCalcoliView == null){
                        bancoCalcoliView = new BancoCalcoliView(this, CBanco, t);
                        gv.AddView(bancoCalcoliView);
            }else{
              bancoCalcoliView.Initialize(this, CBanco, t);
              gv.AddView(bancoCalcoliView);
            }
          }
            }
        }
        /// <summary>
        /// Left empty so the system Back button never closes the board.
        /// </summary>
        public override void OnBackPressed()
        {
        }
        
    
        bool exitForKeyboardConfig = false;
        public bool exitWithPass = false;
        /// <summary>
        /// Shows the first-access password alert only when showFirstPwd is set; otherwise it does
        /// nothing.
        /// </summary>
        public virtual void ShowAlertPass()
        {
            if (showFirstPwd)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertPasswordTitle), Resources.GetString(Resource.String.alertMsgFirstAccessPass), false, (res) => {
                }, this);
            }
        }
    }
}
