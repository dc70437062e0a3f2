/*
 * Android screen where the user builds an ordered list of commands, each stored as a list of
 * strings whose first element is the command name. The list belongs either to a cell (read from
 * and written back to ModificaContenutiActivity.c.comandi) or to the current grid
 * (GrigliaUtils.parent.griglia.commands); the "From" intent extra decides which. Seven category
 * list views, each backed by a CmdAdapter at a fixed index, offer the commands, and each
 * category's add button appends the centred entry to comandiTemporanei and as a row in
 * comandiSceltiCont, either directly or after a popup collects its parameters. Rows sit at
 * absolute Y slots one row height apart and are mirrored in the static ComandiScelti.listaComandi.
 * OnTouch lets the user long-press to drag a row, swipe it left to delete it, or tap it to edit
 * it. salvaComandi rebuilds comandiTemporanei from the rows in Y order, and that result is what
 * state saving, Done and the image/text buttons write out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Base;
using DraveBex;
using Java.IO;
using Java.Lang;
using Java.Util;
using Newtonsoft.Json;

namespace DialogoBuilderLib
{
    [Activity(Label = "Dialogo AAC", ScreenOrientation = ScreenOrientation.SensorLandscape)]
    public class ComandiActivity : SpeakActivity, View.IOnTouchListener
    {
        /// <summary>
        /// Where the commands come from and go to: Cella means the cell held by
        /// ModificaContenutiActivity.c; any other value means the grid in
        /// GrigliaUtils.parent.griglia. It is read once from the "From" extra in OnCreate.
        /// </summary>
        private TipoComandi tipoComandi;
        /// <summary>
        /// Outer frame of the chosen-command column. aggiungiComando uses its measured Width, not
        /// its layout parameters, to size the row text, so rows must only be built after layout.
        /// </summary>
        private LinearLayout line_comandiScelti;
        /// <summary>
        /// Scroll view around comandiSceltiCont. OnTouch scrolls it while a row is dragged near an
        /// edge, and the LayoutChange handler scrolls it to the bottom after a row is added.
        /// </summary>
        private ScrollView comandiScelti;
        /// <summary>
        /// RelativeLayout holding one view per chosen command, each positioned by SetY rather than
        /// by the layout. Its height is grown by one row height for each row added, so the scroll
        /// view has something to scroll.
        /// </summary>
        public RelativeLayout comandiSceltiCont;
        private View last;
        /// <summary>
        /// True while a row is in long-press drag mode. Set in OnTouch after 500 ms and cleared on
        /// Up/Outside or by any row click handler.
        /// </summary>
        private bool movinOn = false;
        /// <summary>
        /// True once a touch on a row has entered the horizontal swipe path. It keeps that path
        /// active for later events of the same gesture, even if the finger leaves the row
        /// vertically.
        /// </summary>
        private bool deleting = false;
        /// <summary>
        /// One-shot flag set by both aggiungiComando overloads. The next layout change of
        /// comandiSceltiCont consumes it and scrolls to the bottom, once the container's new height
        /// has been applied.
        /// </summary>
        private bool scrollAtEnd = false;
        /// <summary>
        /// List view of each category, keyed by the same names as linecategory and the add buttons.
        /// The height of the "Base" entry is used throughout as the reference for row heights.
        /// </summary>
        public IDictionary<string, DialogListView> category = new Dictionary<string, DialogListView>();
        /// <summary>
        /// One adapter per category, in a fixed order that the click handlers, itemInListClick and
        /// nascondiListe rely on: 0 Base, 1 Banco, 2 CambiaBanco, 3 Testo, 4 Calcolatrice, 5
        /// Multimedia, 6 Predizione.
        /// </summary>
        private List<CmdAdapter> cmdAdapters = new List<CmdAdapter>();
        /// <summary>
        /// Working copy of the commands. Each inner list is [name, parameters...], for example
        /// ["Attendi", "5"]. salvaComandi replaces it with the rows in on-screen order.
        /// </summary>
        public List<List<string>> comandiTemporanei = new List<List<string>>();
        /// <summary>
        /// Last path returned by the media explorer popup in ShowCercaFileMultimediali. An empty
        /// string there means no file was chosen.
        /// </summary>
        public string selection = "";
        /// <summary>
        /// Outer panel of each category inside the horizontal scroller. Used for snapping the
        /// scroll position and for hiding categories in nascondiListe.
        /// </summary>
        private IDictionary<string, RelativeLayout> linecategory;
        /// <summary>
        /// Local X of the finger at ACTION_DOWN on a row. The swipe offset is computed against it
        /// on later events.
        /// </summary>
        private float _viewX;
        /// <summary>
        /// Static, so it is shared by every instance. itemInListClick writes the selected command's
        /// description here.
        /// </summary>
        public static TextView descrizione;

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {            
            // The bundle is emptied first, so only the command keys written here and whatever the
            // base class adds afterwards end up in it.
            outState.Clear();
            var e = 0;
            // salvaComandi always returns true. It rebuilds comandiTemporanei from the visible
            // rows ordered by Y, so the keys follow the on-screen order. For example, two rows
            // give string arrays under "0" and "1" and NumberOfComandiTmp = 2, which OnCreate
            // reads back.
            if (salvaComandi()) {
                foreach(var d in comandiTemporanei)
                {
                    System.Console.WriteLine("Saving command " + d[0] + " at key " + e);
                    outState.PutStringArray(e.ToString(), d.ToArray());
                    e++;
                }
                outState.PutInt("NumberOfComandiTmp", e);
            }
            
            base.OnSaveInstanceState(outState);
        }

        public override bool OnKeyUp([GeneratedEnum]Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                // Back does not leave directly: it asks for confirmation and only an OK closes
                // through DActivityManager.close(). The method returns false for Back and true for
                // every other key.
                case Keycode.Back:
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), 
                        true, (res) => { if(res == Result.Ok) DActivityManager.close(); }, this);
                    return false;
            }
            return true;
        }

        ///Create the page
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Registers the activity with DActivityManager, whose close, closeNormale and
            // removeActivity are what the header buttons call below.
            DActivityManager.addActivity(this);
            // A missing "From" extra yields 0, that is, the enum's zero value.
            tipoComandi = (TipoComandi)Intent.GetIntExtra("From", 0);
            comandiTemporanei = new List<List<string>>();            

            // ComandiScelti keeps its state in static members, so it is cleared here and
            // listaComandi replaced below. Otherwise rows from an earlier instance would leak into
            // this one.
            ComandiScelti.reset();
            DialogUtils.HideSystemUI(Window);
            // Set our view from the "ComandiLayout" layout resource
            SetContentView(Resource.Layout.ComandiLayout);
            ComandiScelti.listaComandi = new List<ComandoScelto>();

            //Variabili superiori
            RelativeLayout head = (RelativeLayout)FindViewById(Resource.Id.head);
            LinearLayout body = (LinearLayout)FindViewById(Resource.Id.line_body);
            LinearLayout line_logo = (LinearLayout)FindViewById(Resource.Id.line_logo);
            LinearLayout line_immagine = (LinearLayout)FindViewById(Resource.Id.line_immagine);
            LinearLayout line_testo = (LinearLayout)FindViewById(Resource.Id.line_testo);
            LinearLayout btn_comando = (LinearLayout)FindViewById(Resource.Id.line_commando);
            LinearLayout btn_reset = (LinearLayout)FindViewById(Resource.Id.line_reset);
            LinearLayout line_fatto = (LinearLayout)FindViewById(Resource.Id.line_fatto);
            LinearLayout line_indietro = (LinearLayout)FindViewById(Resource.Id.line_indietro);
            LinearLayout line_chiudi = (LinearLayout)FindViewById(Resource.Id.line_chiudi);

            TextView lblcomando = (TextView)FindViewById(Resource.Id.lblcomando);
            TextView lblreset = (TextView)FindViewById(Resource.Id.lblreset);
            TextView lblfatto = (TextView)FindViewById(Resource.Id.lblfatto);
            TextView lblindietro = (TextView)FindViewById(Resource.Id.lblindietro);
            TextView lblchiudi = (TextView)FindViewById(Resource.Id.lblchiudi);
            TextView lblimmagine = (TextView)FindViewById(Resource.Id.lblimmagine);
            TextView lbltesto = (TextView)FindViewById(Resource.Id.lbltesto);

            ImageView imgimmagine = (ImageView)FindViewById(Resource.Id.imgimmagine);
            ImageView imgtesto = (ImageView)FindViewById(Resource.Id.imgtesto);
            ImageView imgcomando = (ImageView)FindViewById(Resource.Id.imgcomando);
            ImageView imgreset = (ImageView)FindViewById(Resource.Id.imgreset);
            ImageView imgfatto = (ImageView)FindViewById(Resource.Id.imgfatto);
            ImageView imgindietro = (ImageView)FindViewById(Resource.Id.imgindietro);
            ImageView imgchiudi = (ImageView)FindViewById(Resource.Id.imgchiudi);                        

            //Aggiusto dimensione variabili superiori
            head.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            // Header takes 12% and body 88% of the screen height, and header icons half the header
            // height. On a 1920x1200 screen: header 144 px, body 1056 px, icons 72 px, and each
            // header button column 6.25% of the width = 120 px.
            head.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);
            body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
            body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            imgimmagine.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgtesto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgcomando.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgreset.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgfatto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgindietro.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            imgchiudi.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
                                
            line_immagine.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_testo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            btn_comando.SetPadding((int)(DialogUtils.dm.WidthPixels * 0.005), 0, (int)(DialogUtils.dm.WidthPixels * 0.005), 0);
            btn_reset.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_fatto.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_indietro.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_chiudi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);

            line_testo.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            btn_comando.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_immagine.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            btn_reset.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_fatto.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_indietro.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;            
            line_chiudi.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_logo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);

            DialogUtils.InitializeHeadFont(lblchiudi, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblcomando, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblfatto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblimmagine, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblindietro, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblreset, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbltesto, DialogUtils.dm.WidthPixels);

            line_comandiScelti = (LinearLayout)FindViewById(Resource.Id.line_comandiScelti);
            // The chosen-command column gets 97% of the body height minus 25 and 27% of the width
            // minus 10. With body 1056x1920: (int)1024.32 - 25 = 999 tall and (int)518.4 - 10 =
            // 508 wide; the scroll view inside is 997x498.
            line_comandiScelti.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.97) - 25;
            line_comandiScelti.LayoutParameters.Width = (int)(body.LayoutParameters.Width * 0.27) - 10;

            comandiScelti = (ScrollView)FindViewById(Resource.Id.comandiScelti);
            comandiSceltiCont = (RelativeLayout)FindViewById(Resource.Id.comandiSceltiCont);
            comandiScelti.LayoutParameters.Height = line_comandiScelti.LayoutParameters.Height - 2;
            comandiScelti.LayoutParameters.Width = line_comandiScelti.LayoutParameters.Width - 10;
            // The container starts almost empty, at 5 px. Each aggiungiComando adds one row height
            // to it, and reset sets it back to 2.
            comandiSceltiCont.LayoutParameters.Height = 5;

            LinearLayout line_comandi = (LinearLayout)FindViewById(Resource.Id.line_comandi);
            // The command-browser side takes the remaining 73% of the width. With the numbers
            // above that is 999x1401.
            line_comandi.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.97) - 25;
            line_comandi.LayoutParameters.Width = (int)(body.LayoutParameters.Width * 0.73);

            SearchView cercaComando = (SearchView)FindViewById(Resource.Id.cercaComando);
            cercaComando.SetQueryHint(Resources.GetString(Resource.String.vSearchCmdH));
            // SearchView exposes no property for its text field, so its internal "search_src_text"
            // view is looked up by framework identifier to restyle it white with the default font.
            int id = cercaComando.Context.Resources.GetIdentifier("android:id/search_src_text", null, null);
            TextView textView = (TextView)cercaComando.FindViewById(id);
            textView.Text = "";
            textView.SetTextColor(Color.White);
            textView.SetTypeface(Fonts.getFontByName("Default"), TypefaceStyle.Normal);            

            // Search box is 13% of the browser height and half its width: (int)(999*0.13) = 129 by
            // 700 in the example.
            cercaComando.LayoutParameters.Height = (int)(line_comandi.LayoutParameters.Height * 0.13);
            cercaComando.LayoutParameters.Width = (int)(line_comandi.LayoutParameters.Width * 0.5);

            LinearLayout line_comandiInterni = (LinearLayout)FindViewById(Resource.Id.line_comandiInterni);
            line_comandiInterni.LayoutParameters.Height = (int)(line_comandi.LayoutParameters.Height * 0.67);
            line_comandiInterni.LayoutParameters.Width = line_comandi.LayoutParameters.Width;

            HorizontalScrollView listCategorie = (HorizontalScrollView)FindViewById(Resource.Id.listCategorie);
            LinearLayout all = (LinearLayout)FindViewById(Resource.Id.all);
            // The horizontal scroller takes the inner area minus 3 px height and 99% width. In the
            // example that is 666 tall and (int)1386.99 = 1386 wide.
            listCategorie.LayoutParameters.Height = line_comandiInterni.LayoutParameters.Height - 3;
            listCategorie.LayoutParameters.Width = (int)(line_comandiInterni.LayoutParameters.Width * 0.99);
            listCategorie.HorizontalScrollBarEnabled = true;
            all.LayoutParameters.Height = line_comandiInterni.LayoutParameters.Height;
            all.LayoutParameters.Width = line_comandiInterni.LayoutParameters.Width;

            linecategory = new Dictionary<string, RelativeLayout>();
            linecategory.Add("Base", (RelativeLayout)FindViewById(Resource.Id.lineB));
            linecategory.Add("Testo", (RelativeLayout)FindViewById(Resource.Id.lineT));
            linecategory.Add("Banco", (RelativeLayout)FindViewById(Resource.Id.lineB1));
            linecategory.Add("CambiaBanco", (RelativeLayout)FindViewById(Resource.Id.lineB2));
            linecategory.Add("Calcolatrice", (RelativeLayout)FindViewById(Resource.Id.lineC));
            linecategory.Add("Multimedia", (RelativeLayout)FindViewById(Resource.Id.lineM));
            linecategory.Add("Predizione", (RelativeLayout)FindViewById(Resource.Id.lineP));
            // Each category panel is 32% of the scroller width (443 px in the example), so about
            // three panels are visible at once.
            foreach (RelativeLayout rel in linecategory.Values)
            {
                rel.LayoutParameters.Height = listCategorie.LayoutParameters.Height;
                rel.LayoutParameters.Width = (int)(listCategorie.LayoutParameters.Width * 0.32);
            }

            IDictionary<string, Button> button = new Dictionary<string, Button>();
            button.Add("Base", (Button)FindViewById(Resource.Id.aggB));
            button.Add("Testo", (Button)FindViewById(Resource.Id.aggT));
            button.Add("Banco", (Button)FindViewById(Resource.Id.aggB1));
            button.Add("CambiaBanco", (Button)FindViewById(Resource.Id.aggB2));
            button.Add("Calcolatrice", (Button)FindViewById(Resource.Id.aggC));
            button.Add("Multimedia", (Button)FindViewById(Resource.Id.aggM));
            button.Add("Predizione", (Button)FindViewById(Resource.Id.aggP));
            // Add buttons are 15% of the scroller height and 26% of its width, i.e. 99x360 px in
            // the example.
            foreach (Button b in button.Values)
            {
                b.LayoutParameters.Height = (int)(listCategorie.LayoutParameters.Height * 0.15);
                b.LayoutParameters.Width = (int)(listCategorie.LayoutParameters.Width * 0.26);
            }

            LinearLayout linB = (LinearLayout)FindViewById(Resource.Id.B);
            // Each category gets a DialogListView created in code, added to its container and
            // registered in category under the name used by linecategory and button.
            DialogListView CMDBase = new DialogListView(this);
            linB.AddView(CMDBase);
            category.Add("Base", CMDBase);

            linB = (LinearLayout)FindViewById(Resource.Id.lineIntB);
            TextView lblB = (TextView)FindViewById(Resource.Id.lblB);
            DialogUtils.InitializeHeadFont(lblB, DialogUtils.dm.WidthPixels);
            // Category titles are half of DialogUtils.ButtonDimH by half of ButtonDimW. Only the
            // CambiaBanco title below gets three quarters of the width.
            lblB.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblB.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblB, linB);

            linB = (LinearLayout)FindViewById(Resource.Id.T);
            CMDBase = new DialogListView(this);
            linB.AddView(CMDBase);
            category.Add("Testo", CMDBase);

            linB = (LinearLayout)FindViewById(Resource.Id.lineIntT);
            lblB = (TextView)FindViewById(Resource.Id.lblT);
            DialogUtils.InitializeHeadFont(lblB, DialogUtils.dm.WidthPixels);
            lblB.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblB.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblB, linB);

            linB = (LinearLayout)FindViewById(Resource.Id.B1);
            CMDBase = new DialogListView(this);
            linB.AddView(CMDBase);
            category.Add("Banco", CMDBase);

            linB = (LinearLayout)FindViewById(Resource.Id.lineIntB1);
            lblB = (TextView)FindViewById(Resource.Id.lblB1);
            DialogUtils.InitializeHeadFont(lblB, DialogUtils.dm.WidthPixels);
            lblB.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblB.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblB, linB);

            linB = (LinearLayout)FindViewById(Resource.Id.B2);
            CMDBase = new DialogListView(this);
            linB.AddView(CMDBase);
            category.Add("CambiaBanco", CMDBase);

            linB = (LinearLayout)FindViewById(Resource.Id.lineIntB2);
            lblB = (TextView)FindViewById(Resource.Id.lblB2);
            DialogUtils.InitializeHeadFont(lblB, DialogUtils.dm.WidthPixels);
            lblB.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            // Wider than the other category titles: 0.75 of ButtonDimW instead of 0.5.
            lblB.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.75);
            DialogUtils.initializeLabel(lblB, linB);

            linB = (LinearLayout)FindViewById(Resource.Id.C);
            CMDBase = new DialogListView(this);
            linB.AddView(CMDBase);
            category.Add("Calcolatrice", CMDBase);

            linB = (LinearLayout)FindViewById(Resource.Id.lineIntC);
            lblB = (TextView)FindViewById(Resource.Id.lblC);
            DialogUtils.InitializeHeadFont(lblB, DialogUtils.dm.WidthPixels);
            lblB.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblB.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblB, linB);

            linB = (LinearLayout)FindViewById(Resource.Id.M);
            CMDBase = new DialogListView(this);
            linB.AddView(CMDBase);
            category.Add("Multimedia", CMDBase);

            linB = (LinearLayout)FindViewById(Resource.Id.lineIntM);
            lblB = (TextView)FindViewById(Resource.Id.lblM);
            DialogUtils.InitializeHeadFont(lblB, DialogUtils.dm.WidthPixels);
            lblB.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblB.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblB, linB);

            linB = (LinearLayout)FindViewById(Resource.Id.P);
            CMDBase = new DialogListView(this);
            linB.AddView(CMDBase);
            category.Add("Predizione", CMDBase);

            linB = (LinearLayout)FindViewById(Resource.Id.lineIntP);
            lblB = (TextView)FindViewById(Resource.Id.lblP);
            DialogUtils.InitializeHeadFont(lblB, DialogUtils.dm.WidthPixels);
            lblB.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblB.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblB, linB);


            foreach (DialogListView l2 in category.Values)
            {
                // Every list is 80% of the scroller height minus the button height and 20 px, and
                // 28% of its width. The Base list's resulting height later drives row sizes: list
                // rows are a fifth of it and chosen-command rows a quarter.
                l2.LayoutParameters.Height = (int)(listCategorie.LayoutParameters.Height * 0.8) - (DialogUtils.ButtonDimH + 20);
                l2.LayoutParameters.Width = (int)(listCategorie.LayoutParameters.Width * 0.28);
            }

            // The event is handed to the scroll view by hand so it still scrolls. On finger-up the
            // position snaps to a panel's left edge (minus 6 px).
            listCategorie.Touch += (sender, e) => {
                listCategorie.OnTouchEvent(e.Event);
                if(e.Event.Action == MotionEventActions.Up)
                {
                    int i = listCategorie.ScrollX;
                    // Panels are tested in this order, and the first one whose left edge plus half
                    // a Base panel width lies beyond ScrollX wins. With 443 px panels and Banco's
                    // Left at 443, ScrollX 300 fails the Base test (300 < 221 is false) and passes
                    // Banco (300 < 664), so the view snaps to 437.
                    if (i < linecategory["Base"].Left + linecategory["Base"].Width / 2)
                    {
                        listCategorie.SmoothScrollTo(linecategory["Base"].Left - 6, 0);
                    }
                    else
                    {
                        if (i < linecategory["Banco"].Left + linecategory["Base"].Width/2)
                        {
                            listCategorie.SmoothScrollTo(linecategory["Banco"].Left - 6, 0);
                        }
                        else
                        {
                            if (i < linecategory["CambiaBanco"].Left + linecategory["Base"].Width / 2)
                            {
                                listCategorie.SmoothScrollTo(linecategory["CambiaBanco"].Left - 6, 0);
                            }
                            else
                            {
                                if (i < linecategory["Testo"].Left + linecategory["Base"].Width / 2)
                                {
                                    listCategorie.SmoothScrollTo(linecategory["Testo"].Left - 6, 0);                                    
                                }
                                else
                                {
                                    if (i < linecategory["Calcolatrice"].Left + linecategory["Base"].Width / 2)
                                    {
                                        listCategorie.SmoothScrollTo(linecategory["Calcolatrice"].Left - 6, 0);                                        
                                    }
                                    else
                                    {
                                        if (i < linecategory["Multimedia"].Left + linecategory["Base"].Width / 2)
                                        {
                                            listCategorie.SmoothScrollTo(linecategory["Multimedia"].Left - 6, 0);
                                        } else if (i < linecategory["Predizione"].Left + linecategory["Base"].Width / 2)
                                        {
                                            listCategorie.SmoothScrollTo(linecategory["Predizione"].Left - 6, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            };
            
            // The description text uses a font sized as if the screen were 1.2 times wider than it
            // is. Its cell is a fifth of the browser height.
            descrizione = (TextView)FindViewById(Resource.Id.descrizione);
            DialogUtils.InitializeHeadFont(descrizione, (int)(DialogUtils.dm.WidthPixels * 1.2));
            LinearLayout descrizioneCelllayout = (LinearLayout)FindViewById(Resource.Id.line_descrition);
            descrizioneCelllayout.LayoutParameters.Height = (int)(line_comandi.LayoutParameters.Height * 0.2);
                        
            foreach (Button b in button.Values)
            {
                DialogUtils.initializeButtonFont(b, DialogUtils.dm.WidthPixels);
            }

            DialogUtils.InitializeHeadFont(lblchiudi, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblcomando, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblfatto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblimmagine, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblindietro, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblreset, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbltesto, DialogUtils.dm.WidthPixels);

            // Clicking anywhere on the SearchView clicks its internal magnifier button, so the
            // whole widget opens the search field rather than only the icon.
            int iddelsearchclose = cercaComando.Context.Resources.GetIdentifier("android:id/search_button", null, null);
            ImageView searchButton = (ImageView)cercaComando.FindViewById(iddelsearchclose);

            cercaComando.Click += (a, b) => {
                searchButton.CallOnClick();
            };

            //Definisco l'evento scatenato quando cambiano i comandi sulla lista dei comandi scelti
            comandiSceltiCont.LayoutChange += delegate (object a, View.LayoutChangeEventArgs b) {
                if (scrollAtEnd)
                {
                    comandiScelti.FullScroll(FocusSearchDirection.Down);
                    scrollAtEnd = false;
                }
            };
            // After a restart the commands come from the keys written in OnSaveInstanceState:
            // string arrays under "0".."n-1" plus the count. An absent or zero count falls through
            // to loading from the cell or the grid.
            if (bundle != null && bundle.GetInt("NumberOfComandiTmp", 0) > 0)
            {
                comandiTemporanei = new List<List<string>>();
                for(int i = 0; i < bundle.GetInt("NumberOfComandiTmp", 0); i++)
                {
                    comandiTemporanei.Add(new List<string>(bundle.GetStringArray(i + "")));
                }
            }
            else
            {
                var comando = tipoComandi;
                if(comando == TipoComandi.Cella)
                {
                    // The outer list is copied, but the inner command lists are the same objects
                    // as in ModificaContenutiActivity.c.comandi.
                    comandiTemporanei = new List<List<string>>(ModificaContenutiActivity.c.comandi);                    
                }
                else
                {                    
                    comandiTemporanei = new List<List<string>>();
                    // Grid commands are converted to the same [name, parameters...] string form
                    // that the rows and salvaComandi use.
                    foreach (Command com in GrigliaUtils.parent.griglia.commands)
                    {
                        comandiTemporanei.Add(com.ToStringList());
                    }
                }
            }

            // For a cell the image and text shortcuts are shown dimmed next to the active command
            // button. For a grid all three are hidden with Invisible, which keeps their space in
            // the header.
            if (tipoComandi == TipoComandi.Cella)
            {
                line_immagine.Alpha = 0.5f;
                line_testo.Alpha = 0.5f;
                btn_comando.Alpha = 1f;
            }
            else
            {
                line_immagine.Visibility = ViewStates.Invisible;
                line_testo.Visibility = ViewStates.Invisible;
                btn_comando.Visibility = ViewStates.Invisible;
            }

            //carico la lista dei comandi di ‘Base’ nella ListView apposita
            cmdAdapters.Add(new CmdAdapter(this, Resource.Layout.RowTemplate, Commands.Base.GetListForAdapter(), this, category["Base"].LayoutParameters.Height / 5, cmdAdapters.Count));
            // The last constructor argument is cmdAdapters.Count before the add, so each adapter
            // receives its own index (0 for Base, 1 for Banco and so on). Those are the indices
            // the add buttons and itemInListClick use. Every adapter's row height is a fifth of
            // the Base list height, so five rows fill a list.
            category["Base"].Adapter = cmdAdapters[cmdAdapters.Count - 1];
            //richiamo la stessa inizializzazione per ogni gruppo di comandi
            cmdAdapters.Add(new CmdAdapter(this, Resource.Layout.RowTemplate, Commands.Banco.GetListForAdapter(), this, category["Base"].LayoutParameters.Height / 5, cmdAdapters.Count));
            category["Banco"].Adapter = cmdAdapters[cmdAdapters.Count - 1];

            cmdAdapters.Add(new CmdAdapter(this, Resource.Layout.RowTemplate, Commands.CambiaBanco.GetListForAdapter(), this, category["Base"].LayoutParameters.Height / 5, cmdAdapters.Count));
            category["CambiaBanco"].Adapter = cmdAdapters[cmdAdapters.Count - 1];
            
            cmdAdapters.Add(new CmdAdapter(this, Resource.Layout.RowTemplate, Commands.Testo.GetListForAdapter(), this, category["Base"].LayoutParameters.Height / 5, cmdAdapters.Count));
            category["Testo"].Adapter = cmdAdapters[cmdAdapters.Count - 1];

            cmdAdapters.Add(new CmdAdapter(this, Resource.Layout.RowTemplate, Commands.Calcolatrice.GetListForAdapter(), this, category["Base"].LayoutParameters.Height / 5, cmdAdapters.Count));
            category["Calcolatrice"].Adapter = cmdAdapters[cmdAdapters.Count - 1];

            cmdAdapters.Add(new CmdAdapter(this, Resource.Layout.RowTemplate, Commands.Multimedia.GetListForAdapter(), this, category["Base"].LayoutParameters.Height / 5, cmdAdapters.Count));
            category["Multimedia"].Adapter = cmdAdapters[cmdAdapters.Count - 1];

            cmdAdapters.Add(new CmdAdapter(this, Resource.Layout.RowTemplate, Commands.Prediction.GetListForAdapter(), this, category["Base"].LayoutParameters.Height / 5, cmdAdapters.Count));
            category["Predizione"].Adapter = cmdAdapters[cmdAdapters.Count - 1];            

            foreach (DialogListView lv in category.Values)
            {
                // Posted so it runs after layout: each list starts with entry 2 selected, without
                // touching the description text.
                lv.Post(() => {
                    ((CmdAdapter)lv.Adapter).performClick(2, false);
                });

                //Listener del tocco per la lista dei comandi
                lv.Touch += (object sender, View.TouchEventArgs e) => {
                    // After passing the event on, finger-up picks the row under the point two and
                    // a half row heights down, the middle of five visible rows. With a 500 px list
                    // that is ScrollY + 200 + 50. PointToPosition returns -1 when no row is there,
                    // which is turned into 0.
                    lv.OnTouchEvent(e.Event);
                    if (e.Event.Action == MotionEventActions.Up)
                    {
                        lv.OnTouchEvent(e.Event);
                        int i = lv.PointToPosition(0, lv.ScrollY + category["Base"].LayoutParameters.Height / 5 * 2 + category["Base"].LayoutParameters.Height / 10);
                        i = i == -1 ? 0 : i;
                        ((CmdAdapter)lv.Adapter).performClick(i, true);
                    }
                };
            }

            //listener tocco bottone Comandi Base
            button["Base"].Click += delegate {
                // selection is -1 when the adapter has nothing selected, and then the button does
                // nothing.
                if (cmdAdapters[0].selection != -1)
                {
                    string e = "";
                    var tmpcmd = cmdAdapters[0].GetItem(cmdAdapters[0].selection);
                    // Leggi Testo always goes through the read-text popup. The one-element array
                    // {""} makes ShowLeggiTesto treat it as new, with no speech engine preset.
                    if(tmpcmd == "Leggi Testo")
                    {
                        ShowLeggiTesto(this, tmpcmd, false, null, new string[] { "" });
                        return;
                    }
                    // Commands in Comandi.univoci may appear only once. The existing rows are
                    // scanned through ComandiScelti.getComandiByView to find one already chosen.
                    if (Comandi.univoci.Contains(tmpcmd))
                    {
                        int eliminazione = -1;
                        System.Console.WriteLine("1");
                        for (int i = 0; i < comandiSceltiCont.ChildCount; i++)
                        {
                            System.Console.WriteLine("2");
                            var v = comandiSceltiCont.GetChildAt(i);
                            var cmd = ComandiScelti.getComandiByView(v);
                            if (Comandi.univoci.Contains(cmd[0]))
                            {
                                System.Console.WriteLine("3");
                                // A repeated jump to previous/next is not added again; the
                                // existing row's count is raised instead.
                                if(cmd[0] == tmpcmd && (tmpcmd == "Salta a Precedente" || tmpcmd == "Salta a Successiva"))
                                {
                                    System.Console.WriteLine("4");
                                    var cmdInc = 2;
                                    // The stored count is text like "3x": the "x" is stripped and
                                    // one is added, giving 4. A row with no count yet is treated
                                    // as one and becomes 2.
                                    if (cmd.Count > 1) cmdInc = Java.Lang.Integer.ParseInt(cmd[1].Replace("x", "")) + 1;
                                    System.Console.WriteLine("5");
                                    IncrementaSaltaA(new string[] { tmpcmd, cmdInc.ToString() }, i, v);
                                    return;
                                }
                                // If several unique rows exist, the last one found is the one that
                                // will be replaced, and e holds its name for the message.
                                eliminazione = i;
                                e = cmd[0];
                            }
                        }
                        if (eliminazione != -1)
                        {
                            // Asks whether to replace the existing unique command. Cancel leaves
                            // everything unchanged.
                            DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgLinkAlreadyExist)+" (" +e+"). "+ Resources.GetString(Resource.String.alertMsgLinkAlreadyExist2),
                                true, (res) =>
                                {
                                    if (res == Result.Ok)
                                    {
                                        // Jump commands first need a target, so eliminazione is
                                        // handed on and the old row is only removed once
                                        // ShowStruttura has a result.
                                        if (tmpcmd == "Salta a Struttura" || tmpcmd == "Salta a Griglia")
                                        {
                                            ShowStruttura(this, tmpcmd, false, null, eliminazione);
                                        }
                                        else
                                        {
                                            // The new command is appended and drawn before the old
                                            // row is animated away.
                                            // EliminaComandoTask.OnPostExecute returns at once and
                                            // the removal runs asynchronously.
                                            comandiTemporanei.Add(new List<string>());
                                            comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                                            aggiungiComando(tmpcmd);
                                            (new EliminaComandoTask(comandiSceltiCont.GetChildAt(eliminazione), this, this)).OnPostExecute();
                                        }
                                    }
                                }, this);
                            return;
                        }
                        // No earlier unique command: jumps and waits still need their popups, and
                        // everything else is added with just its name.
                        if (tmpcmd == "Salta a Struttura" || tmpcmd == "Salta a Griglia")
                        {                        
                            ShowStruttura(this, tmpcmd, false, null, eliminazione);
                        }
                        else if(tmpcmd == "Attendi")
                        {
                            ShowAttesa(this, false, null);
                        }
                        else
                        {
                            if(tmpcmd == "Avvia Applicazione")
                            {                        
                                PackageManager pm = PackageManager;
                                List<Drawable> icons = new List<Drawable>();
                                List<string> labels = new List<string>();
                                Intent i = new Intent(Intent.ActionMain, null);
                                i.AddCategory(Intent.CategoryLauncher);
                                var activities = PackageManager.QueryIntentActivities(i, 0);
                                foreach (ResolveInfo c2 in activities)
                                {
                                    icons.Add(c2.LoadIcon(pm));
                                    labels.Add(c2.LoadLabel(pm));
                                }
                            }
                            // comandiTemporanei gets the entry before aggiungiComando runs,
                            // because that overload uses comandiTemporanei.Count as the new row's
                            // view Id.
                            comandiTemporanei.Add(new List<string>());
                            comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                            aggiungiComando(tmpcmd);
                        }
                        return;
                    }
                    // Non-unique commands that need parameters open their popup here; the popup
                    // callback adds the row.
                    if(tmpcmd == "Attendi")
                    {
                        ShowAttesa(this, false, null);
                    }
                    else if(tmpcmd == "Avvia Applicazione")
                    {
                        ShowApp(this, false, null);
                    }
                    else if(tmpcmd == "Riproduci Suono")
                    {
                        ShowCercaFileMultimediali(this, tmpcmd, false, null);
                    }
                    else
                    {
                        // Parameterless commands: same order as above, list entry first and then
                        // the row.
                        comandiTemporanei.Add(new List<string>());
                        comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                        aggiungiComando(tmpcmd);
                    }
                }
            };
            //listener tocco bottone Comandi Base Banco
            button["Banco"].Click += delegate {
                // Index 1 is the Banco adapter. Only "Scrivi" needs input, which the text popup
                // collects.
                if (cmdAdapters[1].selection != -1)
                {
                    var tmpcmd = cmdAdapters[1].GetItem(cmdAdapters[1].selection);
                    if (tmpcmd == "Scrivi")
                    {
                        ShowTesto(tmpcmd, false, null);
                        return;
                    }
                    comandiTemporanei.Add(new List<string>());
                    comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                    aggiungiComando(tmpcmd);
                }
            };
            //listener tocco bottone Buttons Comandi Banco cambiato
            button["CambiaBanco"].Click += delegate {
                // CambiaBanco (adapter 2) commands never take parameters and are added straight
                // away.
                if (cmdAdapters[2].selection != -1)
                {
                    var tmpcmd = cmdAdapters[2].GetItem(cmdAdapters[2].selection);
                    comandiTemporanei.Add(new List<string>());                    
                    comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                    aggiungiComando(tmpcmd);
                }
            };
            //listener tocco bottone Testo
            button["Testo"].Click += delegate {
                // Testo is adapter 3. "Dimensione Testo" opens the size popup, which adds the row
                // itself.
                if (cmdAdapters[3].selection != -1)
                {
                    var tmpcmd = cmdAdapters[3].GetItem(cmdAdapters[3].selection);
                    if(tmpcmd == "Dimensione Testo")
                    {
                        ShowDimTesto(this, false, null);
                        return;
                    }
                    comandiTemporanei.Add(new List<string>());                    
                    comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                    aggiungiComando(tmpcmd);
                }
            };
            //Buttons Comandi Calcolatrice
            button["Calcolatrice"].Click += delegate //>listener tocco bottone Calcolatrice
            {
                // Calcolatrice is adapter 4, with no parameters.
                if (cmdAdapters[4].selection != -1)
                {
                    var tmpcmd = cmdAdapters[4].GetItem(cmdAdapters[4].selection);
                    comandiTemporanei.Add(new List<string>());                    
                    comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                    aggiungiComando(tmpcmd);
                }
            };

            button["Multimedia"].Click += delegate {//>listener tocco bottone Multimedia
                if (cmdAdapters[5].selection != -1)
                {
                    var tmpcmd = cmdAdapters[5].GetItem(cmdAdapters[5].selection);
                    // The add and play variants of audio, video and flash all open the media
                    // explorer, which adds the row once a file is picked;
                    // ShowCercaFileMultimediali chooses the folder from the command name.
                    if (tmpcmd == "Aggiungi Audio" || tmpcmd == "Aggiungi Video" || tmpcmd == "Aggiungi Flash")
                    {
                        ShowCercaFileMultimediali(this, tmpcmd, false, null);
                        return;
                    }
                    else if (tmpcmd == "Riproduci Audio" || tmpcmd == "Riproduci Video" || tmpcmd == "Riproduci Flash")
                    {
                        ShowCercaFileMultimediali(this, tmpcmd, false, null);
                        return;
                    }
                    comandiTemporanei.Add(new List<string>());
                    comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                    aggiungiComando(tmpcmd);
                }
            };
            button["Predizione"].Click += delegate {//>listener tocco bottone Predizione
                // Predizione is adapter 6, with no parameters.
                if (cmdAdapters[6].selection != -1)
                {
                    var tmpcmd = cmdAdapters[6].GetItem(cmdAdapters[6].selection);
                    comandiTemporanei.Add(new List<string>());                    
                    comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                    aggiungiComando(tmpcmd);
                }
            };
            //listener per return dell’immagine
            if (tipoComandi == TipoComandi.Cella)
            {
                // Only for a cell. The commands are written back, the button is disabled against a
                // second tap, and this activity is dropped from DActivityManager before leaving
                // for the image screen.
                line_immagine.Click += delegate {//listener tocco bottone Immagine
                    if (salvaComandi())
                    {
                        line_immagine.Clickable = false;
                        // The outer list is copied so later changes to comandiTemporanei do not
                        // alter the cell's list.
                        ModificaContenutiActivity.c.comandi = new List<List<string>>(comandiTemporanei);
                        DActivityManager.removeActivity();
                    }
                    // Called whether or not saving reported success; salvaComandi always returns
                    // true here.
                    GoToImmagine();
                };
                //listener per return del testo
                line_testo.Click += delegate {//listener tocco bottone Testo
                    if (salvaComandi())
                    {
                        line_testo.Clickable = false;
                        ModificaContenutiActivity.c.comandi = new List<List<string>>(comandiTemporanei);
                        DActivityManager.removeActivity();
                    }
                    // Same pattern as the image button, but it continues to the text screen.
                    GoToTesto();
                };
            }
            //salvataggio dei comandi
            line_fatto.Click += delegate {//>listener tocco bottone Fatto
                // Done. A cell is saved through ModificaContenutiActivity.salva and closed
                // normally; a grid gets its command list rebuilt and this activity returns a
                // result.
                if (salvaComandi())
                {
                    if (tipoComandi == TipoComandi.Cella)
                    {
                        line_fatto.Clickable = false;
                        ModificaContenutiActivity.c.comandi = new List<List<string>>(comandiTemporanei);
                        ModificaContenutiActivity.salva(this);
                        DActivityManager.closeNormale();
                    }
                    else
                    {
                        // Each string list becomes a Command whose name is the first element and
                        // whose parameters are the rest. ["Attendi", "5"] becomes
                        // Command("Attendi", ["5"]).
                        GrigliaUtils.parent.griglia.commands = new List<Command>();
                        foreach (var com in comandiTemporanei)
                        {
                            var com2 = new List<string>(com);
                            com2.RemoveAt(0);
                            GrigliaUtils.parent.griglia.commands.Add(new Command(com[0], com2));
                        }
                        // Result Ok with Salva = 1 tells the caller the grid commands were
                        // replaced.
                        Intent result = new Intent();
                        result.PutExtra("Salva", 1);
                        SetResult(Result.Ok, result);
                        Finish();
                    }
                }
            };
            btn_reset.Click += delegate {//>listener per reset
                // After confirmation everything is cleared: the cell's saved list (cell mode
                // only), the working list, the row views, the container height and both static
                // ComandiScelti members.
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertResetTitle), Resources.GetString(Resource.String.alertMsgResetCommands), true, (res) => {
                    if (res == Result.Ok)
                    {
                        if (tipoComandi == TipoComandi.Cella)
                        {
                            ModificaContenutiActivity.c.comandi = new List<List<string>>();
                        }
                        comandiTemporanei = new List<List<string>>();
                        comandiSceltiCont.RemoveAllViews();
                        comandiSceltiCont.LayoutParameters.Height = 2;
                        ComandiScelti.listaComandi = new List<ComandoScelto>();
                        ComandiScelti.comandoPreso = new ComandoScelto();
                    }
                }, this);
            };
            //Listener per il return delle voci
            line_indietro.Click += delegate { if (tipoComandi == TipoComandi.Cella) DActivityManager.closeNormale(); else
                {
                    // Back for a grid returns Canceled, leaving
                    // GrigliaUtils.parent.griglia.commands untouched; for a cell the activity is
                    // closed normally.
                    Intent result = new Intent();
                    SetResult(Result.Canceled, result);
                    Finish();
                }
            };
            line_chiudi.Click += delegate {//>listener tocco bottone Chiudi
                // Closes through DActivityManager.close(), after the same confirmation as the Back
                // key.
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit),
                        true, (res) => {if (res == Result.Ok)
                            {
                                DActivityManager.close();
                            } }, this);
            };
            //Se la ricerca viene svuotata, si ripristinano tutte le liste
            cercaComando.QueryTextChange += delegate (object a, SearchView.QueryTextChangeEventArgs b) {
                // Filters run only on submit, but emptying the query clears them right away so
                // every category shows its full list again.
                if (cercaComando.Query == "")
                {
                    foreach (CmdAdapter cma in cmdAdapters)
                    {
                        cma.Filter.InvokeFilter(new Java.Lang.String(""));
                    }
                }
            };
            //query di ricerca...
            cercaComando.QueryTextSubmit += delegate (object a, SearchView.QueryTextSubmitEventArgs b) {
                // The same query filters all seven adapters; ClearFocus takes focus off the search
                // field.
                foreach (CmdAdapter cma in cmdAdapters)
                {
                    cma.Filter.InvokeFilter(new Java.Lang.String(cercaComando.Query));
                }
                cercaComando.ClearFocus();
            };

            // Posts the entry-2 selection once more for each list, after the adapters and handlers
            // above are attached.
            foreach (DialogListView lv in category.Values)
            {
                lv.Post(() => {
                    ((CmdAdapter)lv.Adapter).performClick(2, false);
                });
            }

            // Posted so the rows are built after layout, when line_comandiScelti.Width is
            // measured. Each command goes in slot i (Y = i × row height), and filters are reset
            // afterwards.
            comandiScelti.Post(() =>
            {
                for(int i = 0; i < comandiTemporanei.Count; i++) aggiungiComando(comandiTemporanei[i].ToArray(), i);
                foreach (CmdAdapter cma in cmdAdapters)
                    {
                        cma.Filter.InvokeFilter(new Java.Lang.String(""));
                    }
            });
        }

        /// <summary>
        /// Overridable exit toward the image screen. Returns FirstUser with Salva = 0 and finishes.
        /// </summary>
        protected virtual void GoToImmagine()
        {
            Intent result = new Intent();
            result.PutExtra("Salva", 0);
            SetResult(Result.FirstUser, result);
            Finish();
        }

        /// <summary>
        /// Overridable exit toward the text screen. Starts TestoActivity and finishes this one
        /// without setting a result.
        /// </summary>
        protected virtual void GoToTesto()
        {
            Intent i = new Intent(this, typeof(TestoActivity));
            StartActivity(i);
            Finish();
        }

        /// <summary>
        /// Touch listener for every chosen-command row. Holding for more than 500 ms switches to
        /// drag mode, where the row follows the finger vertically and neighbours are shifted by
        /// PosizionaComandiTask. Otherwise a touch on the row starts a horizontal swipe: past a
        /// threshold it deletes the row, and a short tap calls the row's click handler. Returning
        /// true consumes the event, which is why the click has to be fired by hand.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            // y_handle is the row's Y inside the container, so y_handle + e.GetY() is the finger's
            // Y in container coordinates, because e.GetY() is relative to the row.
            float y_handle = v.GetY();

            int handle_radius = v.LayoutParameters.Height / 2;

            int width_list = comandiScelti.LayoutParameters.Width;

            // Highest Y a row may take: the slot of the last child. With 4 rows of 100 px, rows
            // may move between 0 and 300.
            int view_height = (comandiSceltiCont.ChildCount - 1) * v.Height;

            // Long press: more than 500 ms since ACTION_DOWN, the finger still on the row, and the
            // row not swiped left (X >= 0).
            if (e.EventTime - e.DownTime > 500)
            {
                if (y_handle + e.GetY() >= v.GetY() && y_handle + e.GetY() <= v.GetY() + v.Bottom && v.GetX() >= 0)
                {
                    this.movinOn = true;
                }
            }

            // Drag mode. The scroll view is stopped from intercepting so vertical movement drags
            // the row instead of scrolling the list.
            if (this.movinOn)
            {
                comandiSceltiCont.RequestDisallowInterceptTouchEvent(true);
                // The start position is recorded only once per drag; Up clears comandoPreso.v so
                // the next drag records afresh.
                if(ComandiScelti.comandoPreso.v == null)
                {
                    ComandiScelti.comandoPreso = new ComandoScelto();
                    ComandiScelti.comandoPreso.v = v;
                    ComandiScelti.comandoPreso.posy = v.GetY();
                }
                // The dragged row is reset to X 0, fully opaque, and enlarged by 10% to show it is
                // lifted.
                v.SetX(0);
                v.Alpha = 1f;
                v.ScaleX = 1.1f;
                v.ScaleY = 1.1f;
                switch (e.Action)
                {
                    case MotionEventActions.Move:
                        comandiSceltiCont.BringChildToFront(v);
                        // The finger is kept at the row's centre by subtracting half the height.
                        // The result is then clamped to the slot range.
                        var newY = y_handle + e.GetY() - handle_radius;
                        if (newY < 0) newY = 0;
                        if (newY > view_height) newY = view_height;
                        // A single event may move the row at most a tenth of its height. With
                        // height 100 at Y 300, a target of 420 (beyond 350) becomes 310, so fast
                        // moves cannot skip past neighbours. PosizionaComandiTask is then started
                        // for the new Y before the row itself is moved.
                        if (newY > v.GetY() + v.Height / 2) newY = v.GetY() + v.Height / 10;
                        if (newY < v.GetY() - v.Height / 2) newY = v.GetY() - v.Height / 10;
                        (new PosizionaComandiTask(newY, v.LayoutParameters.Height, this, this)).OnPostExecute();                        
                        v.SetY((int)newY);
                        v.Invalidate();
                        // Auto-scroll near the edges, by a tenth of the overlap per event. With
                        // radius 50, ScrollY 200 and newY 220 the row is 20 px from the top, so
                        // the list scrolls up (50 - 20) / 10 = 3 px. The bottom zone is 2.5 radii
                        // high.
                        if (newY - comandiScelti.ScrollY <= handle_radius)
                            comandiScelti.ScrollY = comandiScelti.ScrollY - (int)((handle_radius - (newY - comandiScelti.ScrollY)) / 10f);
                        if (newY - comandiScelti.ScrollY >= comandiScelti.Height - handle_radius * 2.5)
                            comandiScelti.ScrollY = comandiScelti.ScrollY + (int)((newY - comandiScelti.ScrollY - (comandiScelti.Height - handle_radius * 2.5)) / 10f);
                        break;
                    case MotionEventActions.PointerDown:
                    case MotionEventActions.PointerUp:
                        break;
                    // Drop: the row is placed at the Y held in ComandiScelti.comandoPreso.posy
                    // rather than where the finger is.
                    case MotionEventActions.Up:
                    case MotionEventActions.Outside:
                        newY = y_handle + e.GetY() - handle_radius;
                        if (newY < 0) newY = 0;
                        if (newY > view_height) newY = view_height;
                        if (newY > v.GetY() + v.Height / 2) newY = newY / 10;
                        if (newY < v.GetY() - v.Height / 2) newY = newY / 10;
                        v.SetY((int)ComandiScelti.comandoPreso.posy);
                        v.Invalidate();
                        // Clearing the view ends this drag's record, so the next long press stores
                        // a new start position.
                        ComandiScelti.comandoPreso.v = null;
                        // Shrinks the 1.1 scale back to 1.0 in 50 steps of 0.002, about 5 ms apart
                        // (1.1 - 50 × 0.002 = 1.0). ComandiScelti.checkErrors then runs on the UI
                        // thread.
                        Task.Run(() => {
                            var i = 0;
                            for (i = 0; i < 50; i++)
                            {
                                try
                                {
                                    System.Threading.Thread.Sleep(5);
                                }
                                catch
                                {

                                }
                                RunOnUiThread(() =>
                                {
                                    v.ScaleX = v.ScaleX - 0.002f;
                                    v.ScaleY = v.ScaleY - 0.002f;

                                    v.Invalidate();

                                });
                            }                            
                            RunOnUiThread(ComandiScelti.checkErrors);
                            return 0;
                        });
                        this.movinOn = false;
                        comandiSceltiCont.RequestDisallowInterceptTouchEvent(false);
                        break;
                }
                return true;
            }
            else
            {


                // Not dragging. deleting, once set, keeps later events of the gesture on the swipe
                // path even if the finger leaves the row's vertical span.
                this.movinOn = false;

                if (deleting || y_handle + e.GetY() >= v.GetY() && y_handle + e.GetY() <= v.GetY() + v.Bottom)
                {
                    deleting = true;
                    comandiSceltiCont.RequestDisallowInterceptTouchEvent(true);
                    switch (e.Action)
                    {

                        // Only the local X at touch-down is stored; later positions use RawX
                        // against it.
                        case MotionEventActions.Down:
                            _viewX = e.GetX();
                            break;
                        case MotionEventActions.Move:
                            comandiSceltiCont.RequestDisallowInterceptTouchEvent(true);
                            // Only leftward offsets move the row; any positive value pins it at X
                            // 0.
                            float newX = e.RawX - _viewX;
                            if (newX > 0) {
                                v.SetX(0);
                            } else {
                                v.SetX((int)newX);
                            }
                            v.Invalidate();
                            break;
                        // A cancelled gesture, for example when a parent takes it over, is settled
                        // like a release: delete past the threshold, otherwise snap back.
                        case MotionEventActions.Cancel:
                            newX = e.RawX - _viewX;
                            if (newX > 0) {
                                v.SetX(0);
                            } else {
                                v.SetX((int)newX);
                            }
                            
                            // Deletion happens when the row's right edge ends up left of three
                            // quarters of the list width. With a 498 px list the limit is 373.5,
                            // so the row must be pushed well to the left.
                            if (v.GetX() + v.Right < width_list * 0.75)
                            {
                                // On a separate thread: 51 steps 10 ms apart post UI updates that
                                // slide the row further left and fade alpha from 1.0 to 0 (i ×
                                // 0.02). The flags are reset at once, without waiting for the
                                // thread.
                                new Java.Lang.Thread(() => {
                                    var i = 50;
                                    for (i = 50; i >= 0; i--)
                                    {
                                        try
                                        {
                                            Java.Lang.Thread.Sleep(10L);
                                        }
                                        catch
                                        {

                                        }
                                        RunOnUiThread(() =>
                                        {
                                            v.SetX(v.GetX() - (50 - i));
                                            v.Alpha = i * 0.02f;
                                            v.Invalidate();

                                        });
                                    }
                                    // Started only after the fade loop, so the collapse animation
                                    // begins on an already invisible row.
                                    new EliminaComandoTask(v, this, this).OnPostExecute();
                                }).Start();
                                movinOn = false;
                                deleting = false;
                            }
                            else
                            {
                                v.SetX(0);
                                v.Alpha = 1f;
                                movinOn = false;
                                deleting = false;
                            }
                            comandiSceltiCont.RequestDisallowInterceptTouchEvent(false);
                            break;
                        // Release follows the same rule as Cancel, with one extra case: a short
                        // tap opens the editor.
                        case MotionEventActions.Up:
                            newX = e.RawX - _viewX;
                            if (newX > 0) {
                                v.SetX(0);
                                v.Alpha = 1f;
                            }
                            else {
                                v.SetX((int)newX);
                            }
                            if (v.GetX() + v.Right < width_list * 0.75)
                            {
                                new Java.Lang.Thread(() => {
                                    var i = 50;
                                    for (i = 50; i >= 0; i--)
                                    {
                                        try
                                        {
                                            Java.Lang.Thread.Sleep(10L);
                                        }
                                        catch
                                        {

                                        }
                                        RunOnUiThread(() =>
                                        {
                                            v.SetX(v.GetX() - (50 - i));
                                            v.Alpha = i * 0.02f;
                                            v.Invalidate();

                                        });
                                    }
                                    new EliminaComandoTask(v, this, this).OnPostExecute();
                                }).Start();
                                movinOn = false;
                                deleting = false;
                            }
                            else
                            {
                                // Under 200 ms and moved at most 5 px left counts as a tap.
                                // Because this listener returns true the normal click never fires,
                                // so CallOnClick triggers the row's edit handler.
                                if (e.EventTime - e.DownTime < 200 && v.GetX() >= -5) v.CallOnClick();
                                v.SetX(0);
                                v.Alpha = 1f;
                                movinOn = false;
                                deleting = false;
                            }
                            comandiSceltiCont.RequestDisallowInterceptTouchEvent(false);
                            break;
                    }
                }
                else
                {
                    movinOn = false;
                    deleting = false;
                    // A touch outside the row's span goes to the scroll view so the list can still
                    // be scrolled.
                    comandiScelti.OnTouchEvent(e);
                    comandiSceltiCont.RequestDisallowInterceptTouchEvent(false);
                    return true;
                }
                comandiSceltiCont.RequestDisallowInterceptTouchEvent(false);
                return true;
            }
        }

        /// <summary>
        /// Rebuilds comandiTemporanei from ComandiScelti.listaComandi, ordered by each entry's
        /// stored posy, so the saved order is the vertical order of the rows. It returns true in
        /// every case.
        /// </summary>
        public bool salvaComandi()
        {
            comandiTemporanei = new List<List<string>>();
            foreach (ComandoScelto cs in ComandiScelti.listaComandi.OrderBy(cs => cs.posy))
            {
                // Entries whose view is null are skipped. The command is read from the view, so
                // edits recorded through ComandiScelti are what gets saved.
                if (cs.v != null) comandiTemporanei.Add(ComandiScelti.getComandiByView(cs.v));
            }
            return true;
        }

        /// <summary>
        /// Text-size popup. When editing, the chosen size replaces the row's text and its stored
        /// command; otherwise a new ["Dimensione Testo", size] entry is appended and drawn in the
        /// next free slot, ChildCount.
        /// </summary>
        private void ShowDimTesto(ComandiActivity ctx, bool modifica, View comando)
        {
            var popup = new SizeTextPopup(this, (tipoScelto) =>
            {
                if (modifica)
                {
                    var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                    textComando.Text = tipoScelto;
                    var newCmd = new string[] { "Dimensione Testo", tipoScelto };
                    ComandiScelti.changeCmd(newCmd.ToList(), comando);
                }
                else
                {
                    comandiTemporanei.Add(new List<string>());
                    comandiTemporanei[comandiTemporanei.Count - 1].Add("Dimensione Testo");
                    comandiTemporanei[comandiTemporanei.Count - 1].Add(tipoScelto);
                    aggiungiComando(comandiTemporanei[comandiTemporanei.Count - 1].ToArray(), comandiSceltiCont.ChildCount);
                }
            });
            popup.Show();
        }

        /// <summary>
        /// App picker. A command stores both the app's display name and its package, ["Avvia
        /// Applicazione", name, package], and the row shows the name.
        /// </summary>
        private void ShowApp(ComandiActivity ctx, bool modifica, View comando)
        {
            var popup = new AppChoosePopup(this, (appName, appPackage) =>
            {
                if (modifica)
                {
                    var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                    textComando.Text = appName;
                    var newCmd = new string[] { "Avvia Applicazione", appName, appPackage };
                    ComandiScelti.changeCmd(newCmd.ToList(), comando);
                }
                else
                {
                    // The new list goes straight to aggiungiComando without being added to
                    // comandiTemporanei. The row is still registered in
                    // ComandiScelti.listaComandi, from which salvaComandi rebuilds.
                    var com = new List<string>();
                    com.Add("Avvia Applicazione");
                    com.Add(appName);
                    com.Add(appPackage);
                    aggiungiComando(com.ToArray(), comandiSceltiCont.ChildCount);
                }
            });
            popup.Show();
        }

        /// <summary>
        /// Wait popup. The chosen time is stored as ["Attendi", time]; aggiungiComando shows it
        /// with " secondi" appended.
        /// </summary>
        private void ShowAttesa(ComandiActivity ctx, bool modifica, View comando)
        {
            var popup = new WaitPopup(this, (timeString) =>
            {
                if (modifica)
                {
                    var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                    textComando.Text = timeString;
                    var newCmd = new string[] { "Attendi", timeString };
                    ComandiScelti.changeCmd(newCmd.ToList(), comando);
                }
                else
                {
                    comandiTemporanei.Add(new List<string>());
                    comandiTemporanei[comandiTemporanei.Count - 1].Add("Attendi");
                    comandiTemporanei[comandiTemporanei.Count - 1].Add(timeString);
                    aggiungiComando(comandiTemporanei[comandiTemporanei.Count - 1].ToArray(), comandiSceltiCont.ChildCount);
                }
            });
            popup.Show();
        }

        /// <summary>
        /// Jump-target popup. Only "Salta a Struttura" sets jumpStr to false; every other command
        /// is treated as a grid jump, with grid-specific titles. The callback decides from
        /// typeOfJump whether to record the jump here or hand it to SalvaSaltoCTask along with the
        /// edited row's text view and the index of a unique row to replace.
        /// </summary>
        public virtual void ShowStruttura(Context ctx, string tmpcmd, bool modifica, View comando, int eliminazione)
        {
            var jumpStr = true;
            if (tmpcmd == "Salta a Struttura") jumpStr = false;
            var msgBx = ctx.Resources.GetString(Resource.String.popupTitleSelectStructToJump);
            var msgBx2 = ctx.Resources.GetString(Resource.String.structure) +" ";
            if (jumpStr)
            {
                msgBx = ctx.Resources.GetString(Resource.String.popupTitleSelectStructToGrid);
                msgBx2 = ctx.Resources.GetString(Resource.String.popupTitleSelectGridToJump);
            }
            // The first callback only receives the dialog result and does nothing with it; the
            // second one carries the chosen structure name, its parent path, the grid and the kind
            // of jump.
            var popup = new JumpStructPopup(this, msgBx, msgBx2, jumpStr, (resp) => { if (resp == Result.Ok) { } }, (nome, path, griglia, typeOfJump) =>
            {
                switch (typeOfJump)
                {
                    // Structure jump: SalvaSaltoCTask gets the structure's "Griglie" folder, for
                    // example path "/a" and nome "S" give "/a/S/Griglie". When editing, this runs
                    // only if the edited row really is "Salta a Struttura".
                    case TypeOfJump.SaltaAStruttura:
                        if (modifica)
                        {
                            var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                            if (tmpcmd == "Salta a Struttura")
                            {
                                new SalvaSaltoCTask(this, path + "/" + nome + "/Griglie", nome, nome, modifica, eliminazione, tmpcmd, textComando, typeOfJump).Execute();                                
                            }
                        }
                        else
                        {
                            new SalvaSaltoCTask(this, path + "/" + nome + "/Griglie", nome, nome, modifica, eliminazione, tmpcmd, null, typeOfJump).Execute();
                        }
                        break;
                    case TypeOfJump.SaltaAGrigliaConLink:
                        // Linked grid jump. The last segment of GrigliaUtils.pathStrutture is the
                        // current structure; if it equals the chosen one, the jump is recorded
                        // directly. With pathStrutture "/a/S" and nome "S" they match.
                        var pst = Base.GrigliaUtils.pathStrutture.Split('/');
                        var cs = pst[pst.Count() - 1];
                        if (cs == nome)
                        {
                            if (modifica)
                            {
                                var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);                                
                                textComando.Text = griglia;
                                // When editing, every command in comandiTemporanei with this name
                                // gets the new grid as its parameter, and the row shows the grid
                                // name.
                                for (var i = 0; i < comandiTemporanei.Count; i++)
                                {
                                    if (comandiTemporanei[i][0] == tmpcmd)
                                        comandiTemporanei[i][1] = griglia;
                                }
                            }
                            else
                            {
                                comandiTemporanei.Add(new List<string>());
                                comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                                comandiTemporanei[comandiTemporanei.Count - 1].Add(griglia);
                                aggiungiComando(comandiTemporanei[comandiTemporanei.Count - 1].ToArray(), comandiSceltiCont.ChildCount);
                                // When this replaces a unique command from the Base button, the
                                // old row at that index is animated away after the new one is
                                // drawn.
                                if(eliminazione != -1)
                                {
                                    var vc = comandiSceltiCont.GetChildAt(eliminazione);
                                    (new EliminaComandoTask(vc, this, this)).OnPostExecute();
                                }
                            }
                        }
                        else
                        {
                            // Another structure: the work goes to SalvaSaltoCTask with the
                            // structure's "Griglie" folder and the chosen grid.
                            if (modifica)
                            {
                                var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                                new SalvaSaltoCTask(this, path + "/" + nome + "/Griglie", nome, griglia, modifica, eliminazione, tmpcmd, textComando, typeOfJump).Execute();                                
                            }
                            else
                            {
                                new SalvaSaltoCTask(this, path + "/" + nome + "/Griglie", nome, griglia, modifica, eliminazione, tmpcmd, null, typeOfJump).Execute();
                            }
                            
                        }
                        break;
                    // Unlinked grid jump: the path includes the grid folder itself, for example
                    // "/a/S/Griglie/G".
                    case TypeOfJump.SaltaAGrigliaSenzaLink:
                        if (modifica)
                        {
                            var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                            new SalvaSaltoCTask(this, path + "/" + nome + "/Griglie/"+griglia, nome, griglia, modifica, eliminazione, tmpcmd, textComando, typeOfJump).Execute();                            
                        }
                        else
                        {
                            new SalvaSaltoCTask(this, path + "/" + nome + "/Griglie/" + griglia, nome, griglia, modifica, eliminazione, tmpcmd, null, typeOfJump).Execute();
                        }
                        break;
                }

            });
            popup.Show();
        }

        /// <summary>
        /// Read-text popup. It decides the popup's starting state from metodo, the stored command
        /// list of the edited row ({""} for a new one). Its callback writes a speech command, or a
        /// "Riproduci Suono" command for a recording. A trailing "Rapid" in metodo is carried into
        /// the new command.
        /// </summary>
        public void ShowLeggiTesto(Context ctx, string tmpcmd, bool modifica, View comando, string[] metodo)
        {
            var save = Resources.GetString(Resource.String.btnSave);
            var testo = "";
            var method = "";
            var tts = "";
            // The third element is offered to the popup as the speech engine. For a new command
            // metodo has one element, so none is preset.
            if (metodo.Length > 2) tts = metodo[2];
            if (modifica)
            {
                save = Resources.GetString(Resource.String.popupBtnSaveEdits);
                if (comando != null && metodo != null)
                {
                    // A stored ["Leggi Testo", "Ciao", "eng"] has "eng" as its third element, so
                    // it falls to the else branch: method becomes "Sintesi" because the first
                    // element is "Leggi Testo", and tts stays "eng".
                    if (metodo.Length > 2 && (metodo[2] == "Sintesi" || metodo[2] == "Registrazione"))
                    {
                        method = metodo[2];
                        if (metodo.Length > 3) tts = metodo[3];
                    }
                    else
                    {
                        if (metodo.Length > 0 && metodo[0] == "Leggi Testo")
                        {
                            method = "Sintesi";
                        }
                        else method = "Registrazione";
                    }
                    var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                    testo = textComando.Text;
                }
            }
            // The callback receives the chosen kind ("Sintesi" for speech), the text or sound
            // name, and the engine.
            var popup = new LeggiTestoPopup(this, save, testo, method, tts, (tipo, nome, engine) =>
            { //Funzione di callback per la conferma del comando
                if (tipo == "Sintesi")
                {
                    if (modifica && comando != null)
                    {
                        var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                        // The edited command keeps "Rapid" only if the row's original list ended
                        // with it; otherwise it is rebuilt as [command, text, engine].
                        if (metodo.Length > 0 && metodo[metodo.Length - 1] == "Rapid")
                        {
                            var rapidString = new List<string>();
                            rapidString.Add(tmpcmd);
                            rapidString.Add(nome);
                            rapidString.Add(engine);
                            rapidString.Add("Rapid");
                            ComandiScelti.changeCmd(rapidString, comando);
                        }
                        else
                        {
                            var rapidString = new List<string>();
                            rapidString.Add(tmpcmd);
                            rapidString.Add(nome);
                            rapidString.Add(engine);
                            ComandiScelti.changeCmd(rapidString, comando);
                        }
                        textComando.Text = nome;
                    }
                    else
                    {
                        comandiTemporanei.Add(new List<string>());
                        comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                        comandiTemporanei[comandiTemporanei.Count - 1].Add(nome);
                        comandiTemporanei[comandiTemporanei.Count - 1].Add(engine);
                        if (metodo.Length > 0 && metodo[metodo.Length - 1] == "Rapid")
                            comandiTemporanei[comandiTemporanei.Count - 1].Add("Rapid");
                        aggiungiComando(comandiTemporanei[comandiTemporanei.Count - 1].ToArray(), comandiSceltiCont.ChildCount);
                    }
                }
                else
                {
                    // Anything other than "Sintesi" is stored as a sound command, ["Riproduci
                    // Suono", name], with "Rapid" kept the same way.
                    if (modifica && comando != null)
                    {
                        if (metodo.Length > 0 && metodo[metodo.Length - 1] == "Rapid")
                            ComandiScelti.changeCmd(new string[] { "Riproduci Suono", nome, "Rapid" }.ToList(), comando);
                        else
                            ComandiScelti.changeCmd(new string[] { "Riproduci Suono", nome }.ToList(), comando);
                        var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                        textComando.Text = nome;
                    }
                    else
                    {
                        comandiTemporanei.Add(new List<string>());
                        comandiTemporanei[comandiTemporanei.Count - 1].Add("Riproduci Suono");
                        comandiTemporanei[comandiTemporanei.Count - 1].Add(nome);
                        if (metodo.Length > 0 && metodo[metodo.Length - 1] == "Rapid")
                            comandiTemporanei[comandiTemporanei.Count - 1].Add("Rapid");

                        aggiungiComando(comandiTemporanei[comandiTemporanei.Count - 1].ToArray(), comandiSceltiCont.ChildCount);
                    }
                }
            });
            popup.Show();
        }

        /// <summary>
        /// Text popup for "Scrivi". When editing, it is prefilled with the row's current option
        /// text and the save label changes to the edit wording.
        /// </summary>
        public void ShowTesto(string tmpcmd, bool modifica, View comando)
        {
            var save = Resources.GetString(Resource.String.popupBtnSaveText);
            if (modifica) save = Resources.GetString(Resource.String.popupBtnSaveEdits);
            var textp = "";
            if (modifica && comando != null)
            {
                textp = ((TextView)comando.FindViewById(Resource.Id.cmdoptions)).Text;
            }
            var popup = new RenamePopup(this, Resources.GetString(Resource.String.popupTitleInsertText), save, false, textp, (testo, p) =>
            {
                // Null or empty text shows an alert and leaves the popup open; only valid text
                // records the command and closes it.
                if (testo != "" && testo != null)
                {
                    if (modifica && comando != null)
                    {
                        var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                        textComando.Text = testo;
                        ComandiScelti.changeCmd(new string[] { tmpcmd, testo }.ToList(), comando);
                    }
                    else
                    {
                        comandiTemporanei.Add(new List<string>());
                        comandiTemporanei[comandiTemporanei.Count - 1].Add(tmpcmd);
                        comandiTemporanei[comandiTemporanei.Count - 1].Add(testo);

                        aggiungiComando(comandiTemporanei[comandiTemporanei.Count - 1].ToArray(), comandiSceltiCont.ChildCount);
                    }
                    p.Cancel();
                    p.Dismiss();
                }
                else DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgInvalidText), false, (res) =>
                {
                }, this);

            });
            popup.Show();
        }

        /// <summary>
        /// File picker for media commands. The starting folder and file type follow the command
        /// name: flash starts in Downloads, video in Movies, and everything else (audio and
        /// "Riproduci Suono") in Music.
        /// </summary>
        public void ShowCercaFileMultimediali(Context ctx, string tipo, bool modifica, View comando)
        {
            var e = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads);
            var mmType = MultimediaType.Flash;
            var title = ctx.Resources.GetString(Resource.String.popupTitleFlashChoice);
            switch (tipo)
            {
                case "Aggiungi Flash":
                case "Riproduci Flash": break;
                case "Aggiungi Video":
                case "Riproduci Video": e = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryMovies); mmType = MultimediaType.Video;
                    title = ctx.Resources.GetString(Resource.String.popupTitleVideoChoice);
                    break;
                default: e = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryMusic); mmType = MultimediaType.Audio;
                    title = ctx.Resources.GetString(Resource.String.popupTitleAudioChoice);
                    break;
            }
           var popup = new MediaExplorerPopup(this, title, ctx.Resources.GetString(Resource.String.btnConfirm), e.Path, mmType, (location, p) =>
            {
                // The returned path is kept in the selection field; an empty path means nothing
                // was picked and produces an alert.
                selection = location;
                if (selection != "")
                {
                    if (modifica && comando != null)
                    {
                        var textComando = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                        // Sounds are copied into the grid's "Suoni" folder, overwriting any file
                        // with the same name, and only the file name is stored. Picking
                        // "/sdcard/Music/a.mp3" copies it to pathStrutture + "/Griglie/" + grid +
                        // "/Suoni/a.mp3" and stores "a.mp3".
                        if (tipo == "Riproduci Suono")
                        {
                            var sl = selection.Split('/');
                            var st = sl[sl.Count() - 1];
                            var fl = new Java.IO.File(Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Suoni/");
                            fl.Mkdirs();
                            var fl2 = new Java.IO.File(fl.Path + "/" + st);
                            fl2.CreateNewFile();
                            System.IO.File.Copy(selection, fl2.Path, true);
                            textComando.Text = st;
                        }
                        else
                        {
                            textComando.Text = selection;
                        }
                        // The edited command becomes [type, text shown], so for other media types
                        // the full path is stored.
                        ComandiScelti.changeCmd(new string[] { tipo, textComando.Text }.ToList(), comando);
                        p.Cancel();
                        p.Dismiss();
                    }
                    else
                    {
                        comandiTemporanei.Add(new List<string>());
                        comandiTemporanei[comandiTemporanei.Count - 1].Add(tipo);
                        // Same copy as in the edit branch. Other media keep the full path, and the
                        // row displays only the file name.
                        if (tipo == "Riproduci Suono")
                        {
                            var sl = selection.Split('/');
                            var st = sl[sl.Count() - 1];
                            var fl = new Java.IO.File(Base.GrigliaUtils.pathStrutture + "/Griglie/" + GrigliaUtils.parent.nomeGriglia + "/Suoni/");
                            fl.Mkdirs();
                            var fl2 = new Java.IO.File(fl.Path + "/" + st);
                            fl2.CreateNewFile();
                            System.IO.File.Copy(selection, fl2.Path, true);
                            comandiTemporanei[comandiTemporanei.Count - 1].Add(st);
                        }
                        else
                        {
                            comandiTemporanei[comandiTemporanei.Count - 1].Add(selection);
                        }

                        aggiungiComando(comandiTemporanei[comandiTemporanei.Count - 1].ToArray(), comandiSceltiCont.ChildCount);
                        p.Cancel();
                        p.Dismiss();
                    }
                }
                else
                {
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgNoFileChoose), false, (res) =>
                    {
                    }, this);
                }

            });
            popup.Show();
        }

        /// <summary>
        /// Ottieni la risorsa da associare alla immagine per la categoria del comando
        /// </summary>
        /// <param name="comando">Il comando per cui trovare la risorsa</param>
        /// <returns>La risorsa</returns>
        public int GetResourceDrawableForCategory(string comando)
        {
            // The first category whose list contains the command decides the icon, checked in this
            // order. A name found in none of them gets the Base icon.
            if (Commands.Base.GetList().Contains(comando))
            {
                return Resource.Drawable.Base;
            }
            else if (Commands.Banco.GetList().Contains(comando))
            {
                return Resource.Drawable.BancoCmd;
            }
            else if (Commands.CambiaBanco.GetList().Contains(comando))
            {
                return Resource.Drawable.CambiaBanco;
            }
            else if (Commands.Testo.GetList().Contains(comando))
            {
                return Resource.Drawable.BancoTesto;
            }
            else if (Commands.Calcolatrice.GetList().Contains(comando))
            {
                return Resource.Drawable.Calcoli;
            }
            else if (Commands.Multimedia.GetList().Contains(comando))
            {
                return Resource.Drawable.Multimedia;
            }
            else if (Commands.Prediction.GetList().Contains(comando))
            {
                return Resource.Drawable.PredictionCell;
            }
            else return Resource.Drawable.Base;
        }

        /// <summary>
        /// Aggiunge il comando alla lista dei comandi scelti (RELATIVE layout)
        /// </summary>
        /// <param name="tmpcmd">Il comando da aggiungere</param>
        public void aggiungiComando(string tmpcmd)
        {
            // Appends a parameterless row in the next slot. Its view Id is
            // comandiTemporanei.Count, so callers add the command to comandiTemporanei first. Its
            // ComandoScelto holds just the name, and its click handler only resets the touch
            // flags, because there is nothing to edit.
            LayoutInflater inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            View nuovoComando = inflater.Inflate(Resource.Layout.CMDLayout, null);
            LinearLayout l1 = (LinearLayout)nuovoComando.FindViewById(Resource.Id.cmdline);
            ImageView img1 = (ImageView)nuovoComando.FindViewById(Resource.Id.cmdimage);
            TextView t1 = (TextView)nuovoComando.FindViewById(Resource.Id.cmdname);
            TextView t2 = (TextView)nuovoComando.FindViewById(Resource.Id.cmdoptions);

            // Row height is a quarter of the Base list height minus 2 px, and the icon is square
            // at that size. With a 400 px list, rows are 98 px and slots 100 px apart.
            img1.LayoutParameters.Height = category["Base"].LayoutParameters.Height / 4 - 2;
            img1.LayoutParameters.Width = category["Base"].LayoutParameters.Height / 4 - 2;
            l1.LayoutParameters.Height = category["Base"].LayoutParameters.Height / 4 - 2;

            // Text columns fill the column's measured width minus the icon size and 4 px. That
            // width is 0 before layout, which is why the initial rebuild is posted.
            t1.LayoutParameters.Width = line_comandiScelti.Width - category["Base"].LayoutParameters.Height / 4 - 4;
            t1.Text = Comandi.GetTranslationFor(this, tmpcmd);
            t2.LayoutParameters.Width = line_comandiScelti.Width - category["Base"].LayoutParameters.Height / 4 - 4;
            // Option text is 1% of the screen width in pixels, e.g. 19 px at 1920.
            t2.SetTextSize(ComplexUnitType.Px, (DialogUtils.dm.WidthPixels / 100));            

            DialogUtils.InitializeHeadFont(t1, DialogUtils.dm.WidthPixels);

            img1.SetBackgroundResource(GetResourceDrawableForCategory(tmpcmd));

            nuovoComando.Id = comandiTemporanei.Count;
            ViewGroup.LayoutParams lpView = new ViewGroup.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent, category["Base"].LayoutParameters.Height / 4);
            nuovoComando.LayoutParameters = lpView;
            // The new row goes below the existing ones: with 2 children and 100 px slots it is
            // placed at Y 200.
            nuovoComando.SetY(comandiSceltiCont.ChildCount * (category["Base"].LayoutParameters.Height / 4));
            
            comandiSceltiCont.AddView(nuovoComando);
            scrollAtEnd = true;

            // Grows the container by one slot so the scroll view can reach the new row; the
            // LayoutChange handler then scrolls to it.
            comandiSceltiCont.LayoutParameters.Height = comandiSceltiCont.LayoutParameters.Height + (category["Base"].LayoutParameters.Height / 4);

            last = nuovoComando;

            // The static list gets the row's view, command and Y; salvaComandi later orders by
            // that Y.
            ComandoScelto cs = new ComandoScelto();
            cs.v = nuovoComando;
            cs.cmd = new List<string>() { tmpcmd };
            cs.posy = nuovoComando.GetY();
            ComandiScelti.listaComandi.Add(cs);

            // The activity's OnTouch handles drag, swipe and tap for every row.
            nuovoComando.SetOnTouchListener(this);
            nuovoComando.Click += delegate {
                this.movinOn = false;
                this.deleting = false;
            };
        }

        /// <summary>
        /// Aggiorna il valore di un comando di salto già presente nella lista dei comandi scelti
        /// </summary>
        /// <param name="tmpcmd">Il comando aggiornato</param>
        public void IncrementaSaltaA(string[] tmpcmd, int index, View oldview)
        {
            // Shows the new count on the existing row and passes the updated list, with the row's
            // index, to ComandiScelti.changeCmd; no row is added or removed.
            if (tmpcmd.Length > 1)
            {
                TextView t2 = oldview.FindViewById<TextView>(Resource.Id.cmdoptions);
                t2.Text = tmpcmd[1];
            }
            ComandiScelti.changeCmd(tmpcmd.ToList(), index, oldview);
        }

        /// <summary>
        /// Aggiunge il comando alla lista dei comandi scelti (RELATIVE layout)
        /// </summary>
        /// <param name="tmpcmd">Il comando da aggiungere</param>
        public void aggiungiComando(string[] tmpcmd, int index)
        {
            // Draws a row for a full command list at a given slot index. It is used when
            // rebuilding saved commands and by the popup callbacks, which pass ChildCount for the
            // next slot. The view Id is index + 1, the Y is index × slot height, and commands with
            // parameters get a click handler that reopens their editor.
            LayoutInflater inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            var nuovoComando = inflater.Inflate(Resource.Layout.CMDLayout, null);

            LinearLayout l1 = (LinearLayout)nuovoComando.FindViewById(Resource.Id.cmdline);
            ImageView img1 = (ImageView)nuovoComando.FindViewById(Resource.Id.cmdimage);
            TextView t1 = (TextView)nuovoComando.FindViewById(Resource.Id.cmdname);
            TextView t2 = (TextView)nuovoComando.FindViewById(Resource.Id.cmdoptions);

            img1.LayoutParameters.Height = category["Base"].LayoutParameters.Height / 4 - 2;
            img1.LayoutParameters.Width = category["Base"].LayoutParameters.Height / 4 - 2;
            l1.LayoutParameters.Height = category["Base"].LayoutParameters.Height / 4 - 2;
            t1.LayoutParameters.Width = line_comandiScelti.Width - category["Base"].LayoutParameters.Height / 4 - 4;
            t1.Text = Comandi.GetTranslationFor(this, tmpcmd[0]);
            t2.LayoutParameters.Width = line_comandiScelti.Width - category["Base"].LayoutParameters.Height / 4 - 4;
            t2.SetTextSize(ComplexUnitType.Px, (DialogUtils.dm.WidthPixels / 100));
            // The first parameter is the row's option text; the overrides below change it for
            // waits and media.
            if (tmpcmd.Count() > 1)
            {
                t2.Text = tmpcmd[1];
            }
            // Waits are shown with a " secondi" suffix, so a stored "5" reads "5 secondi".
            if (tmpcmd[0] == "Attendi") t2.Text = tmpcmd[1] + " secondi";
            // Media commands store a full path but show only the file name: "/sdcard/Movies/v.mp4"
            // is shown as "v.mp4".
            if (tmpcmd[0] == "Aggiungi Audio" || tmpcmd[0] == "Aggiungi Video" || tmpcmd[0] == "Riproduci Audio" || tmpcmd[0] == "Riproduci Video" || tmpcmd[0] == "Riproduci Flash" || tmpcmd[0] == "Aggiungi Flash")
            {
                t2.Text = System.IO.Path.GetFileName(tmpcmd[1]);
            }
            DialogUtils.InitializeHeadFont(t1, DialogUtils.dm.WidthPixels);
            img1.SetBackgroundResource(GetResourceDrawableForCategory(tmpcmd[0]));

            // Ids are 1-based slot positions, matching the Count-based Id of the other overload.
            nuovoComando.Id = index + 1;
            ViewGroup.LayoutParams lpView = new ViewGroup.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent, category["Base"].LayoutParameters.Height / 4);
            nuovoComando.LayoutParameters = lpView;
            // Slots are one quarter of the Base list height apart. Index 3 with a 400 px list goes
            // to Y 300.
            nuovoComando.SetY(index * (category["Base"].LayoutParameters.Height / 4));

            comandiSceltiCont.AddView(nuovoComando);
            scrollAtEnd = true;

            comandiSceltiCont.LayoutParameters.Height = comandiSceltiCont.LayoutParameters.Height + (category["Base"].LayoutParameters.Height / 4);

            last = nuovoComando;

            ComandoScelto cs = new ComandoScelto();
            cs.v = nuovoComando;
            cs.cmd = tmpcmd.ToList();
            // posy is computed from the index rather than read back from the view, so it is the
            // slot position even before layout.
            cs.posy = index * (category["Base"].LayoutParameters.Height / 4);
            ComandiScelti.listaComandi.Add(cs);

            nuovoComando.SetOnTouchListener(this);
            // Only commands with parameters get a click handler. Each one first clears the touch
            // flags, then opens the popup for its type in edit mode with this row. Rows holding
            // just a name get no handler here.
            if (tmpcmd.Count() > 1)
            {                
                switch (tmpcmd[0])
                {
                    case "Leggi Testo":
                        nuovoComando.Click += delegate {
                            movinOn = false;
                            deleting = false;
                            ShowLeggiTesto(this, tmpcmd[0], true, nuovoComando, tmpcmd);
                        };
                        break;
                    case "Scrivi":
                        nuovoComando.Click += delegate {
                            movinOn = false;
                            deleting = false;
                            ShowTesto(tmpcmd[0], true, nuovoComando);
                        };
                        break;
                    case "Salta a Struttura":
                        nuovoComando.Click += delegate {
                            movinOn = false;
                            deleting = false;
                            ShowStruttura(this, tmpcmd[0], true, nuovoComando, -1);
                        };
                        break;
                    case "Salta a Griglia":
                        nuovoComando.Click += delegate {
                            movinOn = false;
                            deleting = false;
                            ShowStruttura(this, tmpcmd[0], true, nuovoComando, -1);
                        };
                        break;
                    case "Attendi":
                        nuovoComando.Click += delegate {
                            movinOn = false;
                            deleting = false;
                            ShowAttesa(this, true, nuovoComando);
                        };
                        break;
                    case "Avvia Applicazione":
                        nuovoComando.Click += delegate {
                            movinOn = false;
                            deleting = false;
                            ShowApp(this, true, nuovoComando);
                        };
                        break;
                    case "Aggiungi Audio":
                    case "Aggiungi Video":
                    case "Aggiungi Flash":
                    case "Riproduci Suono":
                    case "Riproduci Audio":
                    case "Riproduci Video":
                    case "Riproduci Flash":
                        nuovoComando.Click += delegate {
                            movinOn = false;
                            deleting = false;
                            ShowCercaFileMultimediali(this, tmpcmd[0], true, nuovoComando);
                        };
                        break;
                    case "Dimensione Testo":
                        nuovoComando.Click += delegate {
                            movinOn = false;
                            deleting = false;
                            ShowDimTesto(this, true, nuovoComando);
                        };
                        break;
                    // Parameter commands without an editor still get a handler, which only resets
                    // the drag and swipe flags.
                    default:
                    nuovoComando.Click += delegate {
                        movinOn = false;
                        deleting = false;
                    };
                        break;
                }
            }
        }

        /// <summary>
        /// Makes the button a square of 1/70 of the given width, e.g. 27 px for 1920.
        /// </summary>
        public void initializeButtonDim(Button b, int totalwidth)
        {
            b.LayoutParameters.Height = totalwidth / 70;
            b.LayoutParameters.Width = totalwidth / 70;
        }

        /// <summary>
        /// Selects entry lookup in adapter tipo and scrolls that category's list so row pos - 2 is
        /// at the top, which puts the selected row in the middle of the five visible rows (pos 7
        /// puts row 5 on top). When desc is true it also updates the description. tipo follows the
        /// cmdAdapters order.
        /// </summary>
        public void itemInListClick(int pos, int lookup, string name, int tipo, bool desc)
        {
            cmdAdapters[tipo].setCmdSelect(lookup);
            switch (tipo)
            {
                case 0:
                    category["Base"].SmoothScrollToPositionFromTop(pos - 2, 0);
                    if (desc) descrizione.Text = Comandi.GetDescrizione(name, "Base", this);
                    break;
                case 1:
                    category["Banco"].SmoothScrollToPositionFromTop(pos - 2, 0);
                    if (desc) descrizione.Text = Comandi.GetDescrizione(name, "Banco", this);
                    break;
                case 2:
                    category["CambiaBanco"].SmoothScrollToPositionFromTop(pos - 2, 0);
                    if (desc) descrizione.Text = Comandi.GetDescrizione(name, "CambiaBanco", this);
                    break;
                case 3:
                    category["Testo"].SmoothScrollToPositionFromTop(pos - 2, 0);
                    if (desc) descrizione.Text = Comandi.GetDescrizione(name, "Testo", this);
                    break;
                case 4:
                    category["Calcolatrice"].SmoothScrollToPositionFromTop(pos - 2, 0);
                    if (desc) descrizione.Text = Comandi.GetDescrizione(name, "Calcolatrice", this);
                    break;
                case 5:
                    category["Multimedia"].SmoothScrollToPositionFromTop(pos - 2, 0);
                    if (desc) descrizione.Text = Comandi.GetDescrizione(name, "Multimedia", this);
                    break;
                case 6:
                    category["Predizione"].SmoothScrollToPositionFromTop(pos - 2, 0);
                    if (desc) descrizione.Text = Comandi.GetDescrizione(name, "Predizione", this);
                    break;
            }
            // Redraws the adapter's rows so the new selection is shown.
            cmdAdapters[tipo].NotifyDataSetChanged();
        }

        /// <summary>
        /// Shows or hides each category panel by how many entries its adapter's filter kept. Loop
        /// index x is both the cmdAdapters index and the panel picked in the switch, so the two
        /// orders must stay the same.
        /// </summary>
        public void nascondiListe()
        {
            for (int x = 0; x < category.Count; x++)
            {
                // Four or fewer filtered entries hide the panel (Gone, so the others close up);
                // more show it again.
                if (cmdAdapters[x].f.Filtered.Count <= 4)
                {
                    switch (x)
                    {
                        case 0:
                            linecategory["Base"].Visibility = ViewStates.Gone;
                            break;
                        case 1:
                            linecategory["Banco"].Visibility = ViewStates.Gone;
                            break;
                        case 2:
                            linecategory["CambiaBanco"].Visibility = ViewStates.Gone;
                            break;
                        case 3:
                            linecategory["Testo"].Visibility = ViewStates.Gone;
                            break;
                        case 4:
                            linecategory["Calcolatrice"].Visibility = ViewStates.Gone;
                            break;
                        case 5:
                            linecategory["Multimedia"].Visibility = ViewStates.Gone;
                            break;
                        case 6:
                            linecategory["Predizione"].Visibility = ViewStates.Gone;
                            break;
                    }
                }
                else
                {
                    switch (x)
                    {
                        case 0: linecategory["Base"].Visibility = ViewStates.Visible; break;
                        case 1: linecategory["Banco"].Visibility = ViewStates.Visible; break;
                        case 2: linecategory["CambiaBanco"].Visibility = ViewStates.Visible; break;
                        case 3: linecategory["Testo"].Visibility = ViewStates.Visible; break;
                        case 4: linecategory["Calcolatrice"].Visibility = ViewStates.Visible; break;
                        case 5: linecategory["Multimedia"].Visibility = ViewStates.Visible; break;
                        case 6: linecategory["Predizione"].Visibility = ViewStates.Visible; break;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the neighbour that a dragged row runs into. The constructor asks
        /// ComandiScelti.incontro which entry a row of height h at y meets and in which direction.
        /// The task steps that entry's view from one slot away toward its stored posy and finally
        /// sets it to posy.
        /// </summary>
        private class PosizionaComandiTask
        {
            private float y;
            private int h;
            private Context context;
            private ComandiActivity parent;
            private ComandoScelto daSpostare;
            private float posizioneIniziale;

            public PosizionaComandiTask(float y, int h, Context ctx, ComandiActivity par)
            {
                this.y = y;
                this.h = h;
                context = ctx;
                parent = par;
                // verso 0 starts the neighbour one height above its slot, any other value one
                // height below; the loop then moves it down or up by one pixel per step.
                daSpostare = ComandiScelti.incontro(y, h);
                if (daSpostare.verso == 0) posizioneIniziale = daSpostare.posy - h;
                else posizioneIniziale = daSpostare.posy + h;
            }

            /// <summary>
            /// Posts one SetY per pixel of the neighbour's height to the UI thread. A neighbour
            /// without a view is skipped, and any exception is swallowed.
            /// </summary>
            public async Task<int> RunInBackground()
            {
                if (daSpostare.v != null)
                {
                    try
                    {
                        int i = 0;
                        for (; i < daSpostare.v.LayoutParameters.Height; i++)
                        {
                            parent.RunOnUiThread(() =>
                            {
                                if (daSpostare.verso == 0) daSpostare.v.SetY(posizioneIniziale + i);
                                else daSpostare.v.SetY(posizioneIniziale - i);
                                daSpostare.v.Invalidate();
                            });
                        }
                    }
                    catch
                    {

                    }
                }
                return 0;
            }

            /// <summary>
            /// Runs the stepping and then posts the final position, so the neighbour always ends
            /// exactly at its stored posy.
            /// </summary>
            public async Task<int> OnPostExecute()
            {
                await RunInBackground();
                parent.RunOnUiThread(() =>
                {
                    if (daSpostare.v != null)
                    {
                        daSpostare.v.SetY(daSpostare.posy);
                    }
                });
                return 0;
            }
        }

        /// <summary>
        /// Removes a chosen-command row with an animation. The row is first turned into a dark
        /// "deleted" banner, held for 400 ms, then collapsed to zero height.
        /// ComandiScelti.FollowDeleted is told how far it has collapsed, and
        /// ComandiScelti.eliminazioneComandoCA finally removes it.
        /// </summary>
        public class EliminaComandoTask
        {
            private View v;
            private int h;
            private int w;
            private float pos;
            private Context context;
            private ComandiActivity parent;

            public EliminaComandoTask(View v, Context ctx, ComandiActivity par)
            {
                this.v = v;
                // Height, width and Y are captured when the task is created, before the row is
                // restyled.
                h = v.Height;
                w = v.Width;
                pos = v.GetY();
                context = ctx;
                parent = par;
            }

            /// <summary>
            /// The waiting and stepping run on a pool thread; every view change is posted to the UI
            /// thread. An exception only logs "Errore", and the final removal is posted afterwards
            /// in any case.
            /// </summary>
            public async Task<int> RunInBackground()
            {
                try
                {
                    await Task.Run(() =>
                    {
                        parent.RunOnUiThread(() =>
                        {
                            LinearLayout l1 = (LinearLayout)v.FindViewById(Resource.Id.cmdline);
                            ImageView img1 = (ImageView)v.FindViewById(Resource.Id.cmdimage);
                            TextView t1 = (TextView)v.FindViewById(Resource.Id.cmdname);
                            // Banner look: dark grey at alpha 190, icon collapsed to 0x0, and the
                            // name text stretched over the whole row to show the "deleted" string.
                            l1.SetBackgroundColor(Color.Argb(190, 30, 30, 30));
                            t1.LayoutParameters.Width = w;
                            t1.LayoutParameters.Height = h;
                            img1.LayoutParameters.Height = 0;
                            img1.LayoutParameters.Width = 0;
                            t1.Text = parent.Resources.GetString(Resource.String.vDeleted);
                            v.Alpha = 1f;
                            v.SetX(0);
                            v.Invalidate();
                        });
                        parent.RunOnUiThread(() =>
                        {
                            pos = v.GetY();
                        });
                        // Keeps the banner visible for 400 ms before the collapse starts.
                        Java.Lang.Thread.Sleep(400L);
                        var j = h;
                        for (j = h; j >= 0; j--)
                        {
                            try
                            {
                                Java.Lang.Thread.Sleep(2L);
                            }
                            catch
                            {

                            }
                            parent.RunOnUiThread(() =>
                            {
                                // Height shrinks step by step while Y moves up by half the lost
                                // height, which, with scaling about the view's centre, keeps the
                                // top edge in place. With h = 100 and j = 50: ScaleY 0.5 and Y =
                                // pos - 25 - 1.
                                v.ScaleY = (float)j / (float)h;
                                v.SetY(pos + (j - h) / 2 - 1f);
                                v.Invalidate();
                                // Other rows are told the collapsed amount (h - j), so they can
                                // close the gap as the row shrinks.
                                ComandiScelti.FollowDeleted(pos, h - j);
                            });
                        }
                    });
                }
                catch
                {
                    System.Console.WriteLine("Errore");
                }
                // Posted once the background work has finished, with the captured height and Y, to
                // take the row out of the list.
                parent.RunOnUiThread(() => ComandiScelti.eliminazioneComandoCA(v, parent, h, pos));
                return 0;
            }

            /// <summary>
            /// Starts the deletion and returns 0 immediately. Callers do not wait for it, so code
            /// after the call runs while the animation is still going.
            /// </summary>
            public int OnPostExecute()
            {
                RunInBackground();
                return 0;
            }
        }
    }
}
