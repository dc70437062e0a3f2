/*
 * Builds and runs the landscape main menu screen. OnCreate first fills the shared DialogUtils.dm
 * display metrics, then looks up header and body views and sizes each as a fraction of the screen
 * or of an already-sized parent. It then sets fonts and info popups on the buttons and wires their
 * clicks to the overridable actions. The FlipperView antStruct shows structure previews, and its
 * AttualeChanged event keeps the current-name label in sync. Its Attuale index picks which
 * structure the input-options and activation actions work on. Static helpers shift views by
 * margins, check the structures folder on disk, and load or create config.xml.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using DraveBex;
using Base;
using Java.IO;
using Android.Content;
using Android.Graphics;
//using Com.Udojava.Evalex;
//using TraducibleResources;
using Android;

namespace DraveBex
{
    /// <summary>
    /// SensorLandscape keeps the screen landscape while letting the sensor flip it either way
    /// round, so the width and height read from the metrics in OnCreate stay the landscape ones.
    /// </summary>
    [Activity(Label = "Dialogo AAC", ScreenOrientation = ScreenOrientation.SensorLandscape)]
    public class MainActivity : IMainActivity
    {
        /// <summary>
        /// Preview flipper whose Attuale index selects the structure the actions below use; Finish
        /// disposes it.
        /// </summary>
        protected FlipperView antStruct;
        /// <summary>
        /// Shows the name passed by antStruct's AttualeChanged event.
        /// </summary>
        private TextView NomeStrutturaAttuale;
        public ListView listBu;

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            DActivityManager.addActivity(this);
            SetContentView(Resource.Layout.Main);
            DialogUtils.HideSystemUI(Window);
            // dm is static and shared, and every size computed below reads it, so it must be
            // filled here before any layout sizing; other code reading DialogUtils.dm relies on
            // this too.
            DialogUtils.dm = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(DialogUtils.dm);

            //linearlayout dividing the screen in 2 pieces, first for more specific layout, such as second part for button panel etc.
            RelativeLayout head = (RelativeLayout)FindViewById(Resource.Id.head);
            LinearLayout body = (LinearLayout)FindViewById(Resource.Id.body);

            //head of the page
            LinearLayout logo = (LinearLayout)FindViewById(Resource.Id.line_logo);
            LinearLayout dcloud = (LinearLayout)FindViewById(Resource.Id.line_dcloud);
            LinearLayout bu = (LinearLayout)FindViewById(Resource.Id.line_bu);
            LinearLayout fatto = (LinearLayout)FindViewById(Resource.Id.line_fatto);
            LinearLayout chiudi = (LinearLayout)FindViewById(Resource.Id.line_chiudi);

            //content of the body
            LinearLayout btns = (LinearLayout)FindViewById(Resource.Id.line_btns);
            LinearLayout btn1 = (LinearLayout)FindViewById(Resource.Id.line_btn1);
            LinearLayout btn2 = (LinearLayout)FindViewById(Resource.Id.line_btn2);
            LinearLayout btn3 = (LinearLayout)FindViewById(Resource.Id.line_btn3);
            LinearLayout extcont = (LinearLayout)FindViewById(Resource.Id.line_extcont);
            LinearLayout intcont = (LinearLayout)FindViewById(Resource.Id.line_intcont);
            LinearLayout list = (LinearLayout)FindViewById(Resource.Id.line_list);

            //buttons
            Button btncreastruttura = (Button)FindViewById(Resource.Id.btncreastruttura);
            Button btnmodificastrutture = (Button)FindViewById(Resource.Id.btnmodificastrutture);
            Button btnmodificagriglia = (Button)FindViewById(Resource.Id.btnmodificagriglia);
            Button btncambiapassword = (Button)FindViewById(Resource.Id.btncambiapassword);
            Button btnbackup = (Button)FindViewById(Resource.Id.btnbackup);
            Button btncondividi = (Button)FindViewById(Resource.Id.btncondividi);
            Button btnattiva = (Button)FindViewById(Resource.Id.btnattiva);
            Button btnavviastruttura = (Button)FindViewById(Resource.Id.btnavviastruttura);
            Button btnmodificastruttura = (Button)FindViewById(Resource.Id.btnselezionescansione);

            //labels
            TextView lblbu = (TextView)FindViewById(Resource.Id.lblbu);
            TextView lblfatto = (TextView)FindViewById(Resource.Id.lblfatto);
            TextView lblchiudi = (TextView)FindViewById(Resource.Id.lblchiudi);
            TextView lblschedegenerale = (TextView)FindViewById(Resource.Id.generale);
            TextView lblmenustruttura = (TextView)FindViewById(Resource.Id.menustrutt);
            TextView lblschedeglisimboliattivi = (TextView)FindViewById(Resource.Id.gsa);

            //images
            ImageView imgdcloud = (ImageView)FindViewById(Resource.Id.imgdcloud);
            ImageView imgbu = (ImageView)FindViewById(Resource.Id.imgbu);
            ImageView imgfatto = (ImageView)FindViewById(Resource.Id.imgfatto);
            ImageView imgchiudi = (ImageView)FindViewById(Resource.Id.imgchiudi);

            antStruct = (FlipperView)FindViewById(Resource.Id.anteprimastrutture);
            NomeStrutturaAttuale = (TextView)FindViewById(Resource.Id.nomeStrutturaAttuale);

            //font for head text inside app
            DialogUtils.InitializeHeadFont(lblbu, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblchiudi, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblfatto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblmenustruttura, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblschedegenerale, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblschedeglisimboliattivi, DialogUtils.dm.WidthPixels);

            //setting of dimentions for the head (mostly not aspect related dimentions)
            head.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            // Header gets 12% of screen height and body 88%. For example, an 800 px tall screen
            // gives a 96 px header and a 704 px body.
            head.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);
            body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
            body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            // Each of the four header blocks is 6.25% of the width, so 80 px on a 1280 px wide
            // screen.
            dcloud.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            bu.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            fatto.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            chiudi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            dcloud.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            bu.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            fatto.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            chiudi.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            // Header icons are half the header height set just above, so a 96 px header gives 48
            // px icons; this needs head's height assigned first.
            imgdcloud.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgbu.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgfatto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgchiudi.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            logo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);
            btns.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.25);

            //setting of dimentions for the body mostly not aspect specific dimention, such as width, lists sizes and so on
            btn1.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.22);
            btn2.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.22);
            // Each of the two left buttons takes half the body height less 25 px. A 704 px body
            // gives 352 - 25 = 327 px.
            btn1.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.5) - 25;
            btn2.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.5) - 25;
            // The right container takes whatever width the 25% button column leaves, minus a 20 px
            // gap. On a 1280 px screen that is 1280 - 320 - 20 = 940 px, and intcont gets 930.
            // This relies on btns' width being set earlier.
            extcont.LayoutParameters.Width = body.LayoutParameters.Width - btns.LayoutParameters.Width - 20;
            extcont.LayoutParameters.Height = body.LayoutParameters.Height;
            intcont.LayoutParameters.Width = (int)(extcont.LayoutParameters.Width - 10);
            intcont.LayoutParameters.Height = body.LayoutParameters.Height - 30;
            // Continuing with a 704 px body: intcont is 674 px, btn3 is 18% of it (121 px), and
            // the list gets 95% of the remaining 553 px, which is 525 px.
            btn3.LayoutParameters.Height = (int)(intcont.LayoutParameters.Height * 0.18);
            list.LayoutParameters.Height = (int)((intcont.LayoutParameters.Height - btn3.LayoutParameters.Height) * 0.95);

            //setting buttons dim
            DialogUtils.ButtonDimW = (int)(DialogUtils.dm.WidthPixels * 0.17);
            DialogUtils.ButtonDimH = (int)(DialogUtils.ButtonDimW * 0.37);

            //setting of dimentions for header labels
            lblmenustruttura.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblmenustruttura.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.75);
            DialogUtils.initializeLabel(lblmenustruttura, btn1);
            lblschedegenerale.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblschedegenerale.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.6);
            DialogUtils.initializeLabel(lblschedegenerale, btn2);
            lblschedeglisimboliattivi.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblschedeglisimboliattivi.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 1.2);
            DialogUtils.initializeLabel(lblschedeglisimboliattivi, intcont);

            //anteprima strutture size settings and anteprima receiver inizialization
            antStruct.LayoutParameters.Height = (int)(list.LayoutParameters.Height * 0.9);
            antStruct.LayoutParameters.Width = antStruct.LayoutParameters.Height * 16 / 10;
            // Subscribed before Initialize, so any AttualeChanged raised while the flipper
            // initializes already updates the label.
            antStruct.AttualeChanged += (object sender, string e) =>
            {
                NomeStrutturaAttuale.Text = e;
            };
            antStruct.Initialize(this);
            // The name label's font is scaled as if the screen were 1.5 times wider than the real
            // width.
            DialogUtils.InitializeHeadFont(NomeStrutturaAttuale, (int)(DialogUtils.dm.WidthPixels * 1.5));

            //button font and listeners inizialization and settings, popup info window  for each button is set
            DialogUtils.initializeButtonFontInfo(btncreastruttura, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_creastruttura);
            DialogUtils.initializeButtonFontInfo(btnmodificastrutture, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_visstruttura);
            DialogUtils.initializeButtonFontInfo(btnmodificagriglia, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_visgriglia);
            DialogUtils.initializeButtonFontInfo(btncambiapassword, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_impostazioni);
            DialogUtils.initializeButtonFontInfo(btnbackup, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_importastrutture);
            DialogUtils.initializeButtonFontInfo(btncondividi, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_opzioniinput);
            DialogUtils.initializeButtonFontInfo(btnattiva, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_attivastruttura);
            DialogUtils.initializeButtonFontInfo(btnavviastruttura, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_avviastruttura);
            DialogUtils.initializeButtonFontInfo(btnmodificastruttura, DialogUtils.dm.WidthPixels, this, DraveBex.Resource.String.info_modificastruttura);

            btnmodificastrutture.Click += delegate
            {
                VisualizzaStruttura();
            };

            btnmodificagriglia.Click += delegate
            {
                VisualizzaGriglia();
            };

            btncambiapassword.Click += delegate
            {
                Impostazioni();
            };

            btncondividi.Click += delegate
            {
                OpzioniInput();
            };

            btnattiva.Click += delegate
            {
                AttivaStruttura();
            };

            btnavviastruttura.Click += delegate
            {
                // AvviaStruttura runs synchronously on this handler's thread, so the button
                // becomes clickable again as soon as the call returns.
                btnavviastruttura.Clickable = false;
                AvviaStruttura();
                btnavviastruttura.Clickable = true;
            };

            btncreastruttura.Click += delegate
            {
                CreaStruttura();
            };

            btnmodificastruttura.Click += delegate
            {
                // Editing needs at least one known structure name; otherwise an alert with a no-op
                // callback is shown instead.
                if (DialogUtils.nomiStrutture.Count > 0)
                {
                    btnmodificastruttura.Clickable = false;
                    ModificaStruttura();
                    btnmodificastruttura.Clickable = true;
                }
                else
                {
                    DialogUtils.UndismissableAlert(Resources.GetString(DraveBex.Resource.String.alertGenericTitle), Resources.GetString(DraveBex.Resource.String.alertMsgNoStruct), false, res => { }, this);
                }
            };

            dcloud.Click += delegate
            {
                GoToDCloud();
            };

            bu.Click += delegate
            {
                Backup();
            };

            fatto.Click += delegate
            {
                Info();
            };

            btnbackup.Click += delegate
            {
                ImportaStruttura();
            };

            chiudi.Click += delegate
            {
                Close();
            };
            Verify();
        }

        /// <summary>
        /// The flipper is disposed before the base Finish runs.
        /// </summary>
        public override void Finish()
        {
            antStruct.Dispose();
            base.Finish();
        }

        public override void GoToDCloud() { }

        protected override void Backup() { }

        protected override void CreaStruttura() { }

        protected override void VisualizzaStruttura() { }

        protected override void VisualizzaGriglia() { }

        protected override void ImportaStruttura() { }

        /// <summary>
        /// Opens ScansioneActivity for the structure shown in the flipper. The guard checks
        /// DialogUtils.nomiStrutture, but the name is read from antStruct.structureNames at
        /// Attuale, so that list must hold an entry at that index.
        /// </summary>
        protected override void OpzioniInput()
        {
            if (DialogUtils.nomiStrutture.Count > 0)
            {
                string nomestruttura = antStruct.structureNames[antStruct.Attuale];
                // The path is pathBase + "/Strutture/" + name. Mkdirs makes sure the folder exists
                // before its path is handed to the next activity.
                Java.IO.File pathstruttura = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/" + nomestruttura);
                pathstruttura.Mkdirs();
                Intent i = new Intent(this, typeof(ScansioneActivity));
                // Any exception from filling the extras or starting the activity is ignored, so
                // the menu simply stays on screen.
                try
                {
                    i.PutExtra("Path", pathstruttura.Path);
                    i.PutExtra("Nome", nomestruttura);
                    this.StartActivity(i);
                }
                catch { }
            }
            else
            {
                DialogUtils.UndismissableAlert(Resources.GetString(DraveBex.Resource.String.alertGenericTitle), Resources.GetString(DraveBex.Resource.String.alertMsgNoStruct), false, res => { }, this);
            }


        }

        protected override void Impostazioni() { }

        /// <summary>
        /// Marks the structure shown in the flipper as the active one, then stores its name in
        /// DialogUtils.principale and persists it with Salva. It does nothing when no structure
        /// names are known.
        /// </summary>
        protected override void AttivaStruttura()
        {
            if (DialogUtils.nomiStrutture.Count > 0)
            {
                antStruct.StrutturaAttivaAttuale = antStruct.Attuale;
                DialogUtils.principale.strutturaAttiva = DialogUtils.nomiStrutture[antStruct.Attuale];
                DialogUtils.principale.Salva();
            }

        }

        protected override void AvviaStruttura() { }

        protected override void ModificaStruttura() { }

        protected override void Info()
        {
        }

        protected override void GoToLatoUtente() { }
        protected override void GoToCreaStruttura() { }

        /// <summary>
        /// Re-runs Initialize on the existing flipper so it rebuilds from the current state, as
        /// OnCreate does.
        /// </summary>
        public void RicalcolaFlipper()
        {
            antStruct.Initialize(this);
        }

        /// <summary>
        /// Shifts a view horizontally by rewriting its margins: the left margin becomes x and the
        /// right margin becomes x plus the stored width. For example, x = 50 with width 100 gives
        /// margins 50 and 150. The result is a new RelativeLayout.LayoutParams built from plain
        /// margin params, so only size and margins carry over and any earlier relative rules are
        /// dropped.
        /// </summary>
        public static void setLayoutX(View v, int x)
        {
            ViewGroup.MarginLayoutParams marginParams = new ViewGroup.MarginLayoutParams(v.LayoutParameters);
            marginParams.SetMargins(x, marginParams.TopMargin, x + marginParams.Width, marginParams.BottomMargin);
            RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(marginParams);
            v.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Same approach as setLayoutX, but only the top margin changes to y; left, right and
        /// bottom margins are copied over, and relative rules are again not kept.
        /// </summary>
        public static void setLayoutY(View v, int y)
        {
            ViewGroup.MarginLayoutParams marginParams = new ViewGroup.MarginLayoutParams(v.LayoutParameters);
            marginParams.SetMargins(marginParams.LeftMargin, y, marginParams.RightMargin, marginParams.BottomMargin);
            RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(marginParams);
            v.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Reports whether no usable structure exists on disk. A subfolder counts only if it holds
        /// Griglie/&lt;name&gt;/&lt;name&gt;.png, where the name is the folder name. An empty or
        /// missing folder gives true.
        /// </summary>
        public bool thereAreNoStructs()
        {
            Java.IO.File pathstruttura = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/");
            // Creating the folder first means GetDirectories always finds an existing directory to
            // list.
            pathstruttura.Mkdirs();

            string[] subdirPaths = System.IO.Directory.GetDirectories(pathstruttura.Path);

            if (subdirPaths.Length > 0)
            {
                foreach (string dir in subdirPaths)
                {
                    // The name is found by stripping the parent path and a slash. For example,
                    // ".../Strutture/Casa" gives "Casa", and the check becomes
                    // ".../Strutture/Casa/Griglie/Casa/Casa.png".
                    string nome = dir.Replace(pathstruttura.Path + "/", "");
                    if (System.IO.File.Exists(dir + "/Griglie/" + nome + "/" + nome + ".png"))
                        return false;
                }
            }

            return true;
        }

        public async Task AppPurchaseAsync()
        {
        }

        /// <summary>
        /// On first run, when config.xml is missing under pathBase, Salva writes the current
        /// DialogUtils.principale settings to create it; otherwise Carica loads the saved settings
        /// into principale.
        /// </summary>
        public void VerificaConfigFile()
        {
            Java.IO.File pathbase = new Java.IO.File(GrigliaUtils.pathBase);

            if (!System.IO.File.Exists(pathbase.Path + "/config.xml"))
                DialogUtils.principale.Salva();
            else
                DialogUtils.principale.Carica();
        }
    }
}
