/*
 * Edits the text and text style of one grid cell on a landscape screen, with a CellaView preview
 * (ct) that mirrors every change. OnCreate fills ct from the static ModificaContenutiActivity.c,
 * from GrigliaUtils.cellaSelezionata when the "Prediction" extra is set, or from temporary files
 * written in OnSaveInstanceState. It then wires every control so that a change updates a field of
 * ct and re-adds ct to linemyframe to redraw it. The Done button copies ct's fields back into the
 * source cell. The nested FontAdapter drives two padded scrolling lists for font and size, and
 * ShowLeggiTesto creates or edits the cell's quick command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Widget;
using Android.Speech.Tts;

using Java.Lang;
using Java.Util;

using DraveBex;
using Base;


namespace DialogoBuilderLib
{
    /// <summary>
    /// SensorLandscape lets the screen follow either landscape orientation but never portrait, and
    /// every size set in OnCreate is a fraction of DialogUtils.dm.
    /// </summary>
    [Activity(Label = "Dialogo AAC", ScreenOrientation=Android.Content.PM.ScreenOrientation.SensorLandscape)]
    public class TestoActivity : SpeakActivity, AdapterView.IOnItemSelectedListener
    {
        /// <summary>
        /// Current text position, size and color, kept in step with ct; positionOfText starts at
        /// bottom and sizeOfText at 4 until OnCreate overwrites them from the source cell.
        /// </summary>
        public Position positionOfText = Position.bottom;
        public int sizeOfText = 4;
        public Color textColor = Color.Black;
        /// <summary>
        /// Toggle state of the bold, italic, underline and strikeout buttons; each click flips the
        /// flag, the matching ct field and the button drawable together, so the three stay in step.
        /// </summary>
        public bool bbold, bitalic, bunderline, bbarrato;
        public bool overImg = true;

        /// <summary>
        /// Frame holding the preview ct; handlers remove and re-add ct here after each change so
        /// the frame lays it out and draws it again with the new values.
        /// </summary>
        public LinearLayout linemyframe;
        /// <summary>
        /// Square swatch showing the current text color; tapping it opens the color popup.
        /// </summary>
        private LinearLayout coloreAttuale;
        private Button btncomandi;
        /// <summary>
        /// Holds the quick command row; btncomandi edits the command when this container has a
        /// child and creates one when it is empty.
        /// </summary>
        private LinearLayout line_comandiCont;
        /// <summary>
        /// Fields of the quick command, as returned by ct.haComandoRapido() or built by
        /// ShowLeggiTesto, and null when the cell has none; index 0 is the command name and index 1
        /// the text shown in the row's options label.
        /// </summary>
        private List<string> comandoRapido = null;
        /// <summary>
        /// Font and size lists; FontAdapter.performClick reaches them through its parent reference
        /// to scroll them to the chosen row.
        /// </summary>
        public DialogListView fontlist, sizelist;
        public CellaView ct;

        public static readonly int PickImageId = 1000;
        public static readonly int PaintId = 1001;

        /// <summary>
        /// True when the activity was started with the "Prediction" extra; then only the style of
        /// GrigliaUtils.cellaSelezionata is edited, the text box and quick command are disabled and
        /// the image, text and command tabs are hidden.
        /// </summary>
        private bool cellPrediction = false;

        /// <summary>
        /// Set once the user touches the matching list, so only scrolls that follow a touch select
        /// the middle row; programmatic scrolls from performClick before any touch leave the
        /// selection alone.
        /// </summary>
        protected bool ChangeFontByTouch = false, ChangeSizeByTouch = false;

        /// <summary>
        /// Back asks for confirmation and closes through DActivityManager.close() only on OK;
        /// base.OnKeyUp is never called, Back returns false and every other key returns true.
        /// </summary>
        public override bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true, res => {
                    if (res == Result.Ok) DActivityManager.close();
                }, this);
                return false;
            }
            return true;
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // When ct.SaveTmp succeeds for the current grid name, the "CellaTmp" flag tells
            // OnCreate, after the activity is recreated, to reload the unsaved text and style from
            // those files instead of from the source cell.
            if (this.ct.SaveTmp(GrigliaUtils.parent.nomeGriglia))
            {
                outState.PutBoolean("CellaTmp", true);
                System.Console.WriteLine("Saved tmp cell");
            }
            
            base.OnSaveInstanceState(outState);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Registers this activity with DActivityManager, which the exit handlers below call to
            // close screens.
            DActivityManager.addActivity(this);
            this.cellPrediction = this.Intent.GetBooleanExtra("Prediction", false);
            // Fonts is initialized before fontNames and getPositionByName are used to build the
            // font list and select the current font.
            Fonts.initializefonts(this);
            ChangeFontByTouch = false; ChangeSizeByTouch = false;
            SetContentView(Resource.Layout.TestoLayout);
            // StateHidden keeps the soft keyboard closed when the screen opens even though the
            // layout holds an EditText.
            this.Window.SetSoftInputMode(Android.Views.SoftInput.StateHidden);

            RelativeLayout head = (RelativeLayout)FindViewById(Resource.Id.head);
            LinearLayout line_body = (LinearLayout)FindViewById(Resource.Id.line_body);

            LinearLayout line_logo = (LinearLayout)FindViewById(Resource.Id.line_logo);
            LinearLayout line_immagine = (LinearLayout)FindViewById(Resource.Id.line_immagine);
            LinearLayout line_testo = (LinearLayout)FindViewById(Resource.Id.line_testo);
            LinearLayout line_comando = (LinearLayout)FindViewById(Resource.Id.line_commando);
            LinearLayout line_reset = (LinearLayout)FindViewById(Resource.Id.line_reset);
            LinearLayout line_fatto = (LinearLayout)FindViewById(Resource.Id.line_fatto);
            LinearLayout line_indietro = (LinearLayout)FindViewById(Resource.Id.line_indietro);
            LinearLayout line_chiudi = (LinearLayout)FindViewById(Resource.Id.line_chiudi);

            TextView lbl_comando = (TextView)FindViewById(Resource.Id.lblcomando);
            TextView lbl_reset = (TextView)FindViewById(Resource.Id.lblreset);
            TextView lbl_fatto = (TextView)FindViewById(Resource.Id.lblfatto);
            TextView lbl_indietro = (TextView)FindViewById(Resource.Id.lblindietro);
            TextView lbl_chiudi = (TextView)FindViewById(Resource.Id.lblchiudi);
            TextView lbl_immagine = (TextView)FindViewById(Resource.Id.lblimmagine);
            TextView lbl_testo = (TextView)FindViewById(Resource.Id.lbltesto);

            ImageView img_immagine = (ImageView)FindViewById(Resource.Id.imgimmagine);
            ImageView img_testo = (ImageView)FindViewById(Resource.Id.imgtesto);
            ImageView img_comando = (ImageView)FindViewById(Resource.Id.imgcomando);
            ImageView img_reset = (ImageView)FindViewById(Resource.Id.imgreset);
            ImageView img_fatto = (ImageView)FindViewById(Resource.Id.imgfatto);
            ImageView img_indietro = (ImageView)FindViewById(Resource.Id.imgindietro);
            ImageView img_chiudi = (ImageView)FindViewById(Resource.Id.imgchiudi);


            // Dims the image and command tabs to half opacity and leaves the text tab fully
            // opaque, marking this screen as the current tab.
            line_immagine.Alpha = 0.5f;
            line_testo.Alpha = 1.0f;
            line_comando.Alpha = 0.5f;


            LinearLayout line_options = (LinearLayout)FindViewById(Resource.Id.line_options);
            LinearLayout line_position = (LinearLayout)FindViewById(Resource.Id.line_position);

            TextView lblposition = (TextView)FindViewById(Resource.Id.lblposition);

            LinearLayout line_positioninterno = (LinearLayout)FindViewById(Resource.Id.line_positioninterno);
            LinearLayout postop = (LinearLayout)FindViewById(Resource.Id.postop);

            LinearLayout line_centerpos = (LinearLayout)FindViewById(Resource.Id.line_centerpos);
            LinearLayout posleft = (LinearLayout)FindViewById(Resource.Id.posleft);
            LinearLayout poscenter = (LinearLayout)FindViewById(Resource.Id.poscenter);
            LinearLayout posright = (LinearLayout)FindViewById(Resource.Id.posright);

            LinearLayout posbottom = (LinearLayout)FindViewById(Resource.Id.posbottom);

            CheckBox testoverticale = (CheckBox)this.FindViewById(Resource.Id.testoverticale);
            // Text size in pixels is a fraction of the screen width, for example 1280 / 80 = 16
            // px; integer division drops any remainder.
            testoverticale.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);
            // Changing the checkbox sets ct.verticale and re-adds ct; the same handler also runs
            // when OnCreate sets Checked from the source cell.
            testoverticale.CheckedChange += delegate (object a, CompoundButton.CheckedChangeEventArgs b)
            {
                if (testoverticale.Checked)
                {
                    ct.verticale = true;
                }
                else
                {
                    ct.verticale = false;
                }
                linemyframe.RemoveView(this.ct);
                linemyframe.AddView(this.ct);
            };

            LinearLayout line_edit = (LinearLayout)FindViewById(Resource.Id.line_edit);
            TextView lbltesto = (TextView)FindViewById(Resource.Id.lbltxt);
            EditText testo = (EditText)FindViewById(Resource.Id.testo);
            // With a hardware keyboard attached, an alert is shown and, when it returns, the
            // system input method picker opens.
            if (Resources.Configuration.HardKeyboardHidden == HardKeyboardHidden.No)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgKeyboard), false, res => {
                    InputMethodManager inputMethodManager = (InputMethodManager)InputMethodManager.FromContext(this);
                    inputMethodManager.ShowInputMethodPicker();
                }, this);
            }
            testo.Gravity = GravityFlags.Start;

            CheckBox testosopra = (CheckBox)this.FindViewById(Resource.Id.testosopra);
            testosopra.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 80);

            LinearLayout line_stile = (LinearLayout)FindViewById(Resource.Id.line_stile);
            Button btnbarrato = (Button)FindViewById(Resource.Id.barrato);
            Button btnbold = (Button)FindViewById(Resource.Id.bold);
            Button btnitalic = (Button)FindViewById(Resource.Id.italic);
            Button btnunderline = (Button)FindViewById(Resource.Id.underscore);

            // Style buttons are squares of 4% of the screen width each.
            initializeButtonDim(btnbold, DialogUtils.dm.WidthPixels);
            initializeButtonDim(btnitalic, DialogUtils.dm.WidthPixels);
            initializeButtonDim(btnunderline, DialogUtils.dm.WidthPixels);
            initializeButtonDim(btnbarrato, DialogUtils.dm.WidthPixels);
            // Tapping bold switches between the plain and the selected drawable; OnCreate also
            // fires this through CallOnClick to show a bold source cell as selected, which works
            // because bbold starts false on a new instance.
            btnbold.Click += (a, b) =>
            {
                if (bbold)
                {
                    btnbold.SetBackgroundResource(Resource.Drawable.bold);
                    bbold = false;
                    ct.bold = false;
                }
                else
                {
                    btnbold.SetBackgroundResource(Resource.Drawable.bolds);
                    bbold = true;
                    ct.bold = true;
                }
                linemyframe.RemoveView(this.ct);
                linemyframe.AddView(this.ct);
            };

            // Same toggle as bold, for italic.
            btnitalic.Click += (a, b) =>
            {
                if (bitalic)
                {
                    btnitalic.SetBackgroundResource(Resource.Drawable.italic);
                    bitalic = false;
                    ct.italic = false;
                }
                else
                {
                    btnitalic.SetBackgroundResource(Resource.Drawable.italics);
                    bitalic = true;
                    ct.italic = true;
                }
                linemyframe.RemoveView(this.ct);
                linemyframe.AddView(this.ct);
            };

            // Same toggle as bold, for underline.
            btnunderline.Click += (a, b) =>
            {
                if (bunderline)
                {
                    btnunderline.SetBackgroundResource(Resource.Drawable.underline);
                    bunderline = false;
                    ct.underline = false;
                }
                else
                {
                    btnunderline.SetBackgroundResource(Resource.Drawable.underlines);
                    bunderline = true;
                    ct.underline = true;
                }
                linemyframe.RemoveView(this.ct);
                linemyframe.AddView(this.ct);
            };

            // Same toggle as bold, for strikeout, stored in ct.barrato.
            btnbarrato.Click += (a, b) =>
            {
                if (bbarrato)
                {
                    btnbarrato.SetBackgroundResource(Resource.Drawable.strikeout);
                    bbarrato = false;
                    ct.barrato = false;
                }
                else
                {
                    btnbarrato.SetBackgroundResource(Resource.Drawable.strikeouts);
                    bbarrato = true;
                    ct.barrato = true;
                }
                linemyframe.RemoveView(this.ct);
                linemyframe.AddView(this.ct);
            };

            LinearLayout posbottom2 = (LinearLayout)FindViewById(Resource.Id.posbottom);

            TextView lblanteprima = (TextView)FindViewById(Resource.Id.lblanteprima);

            // Assigned here, before any of the handlers above can run, since they all redraw
            // through linemyframe.
            linemyframe = (LinearLayout)FindViewById(Resource.Id.linemyframe);

            LinearLayout line_buttons = (LinearLayout)FindViewById(Resource.Id.line_buttons);

            // Dim part

            head.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            // Header takes 12% of the screen height and the body the remaining 88%; on an 800 px
            // screen that is 96 and 704 px.
            head.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);

            line_body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
            line_body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;

            // Tab columns are 6.25% of the width, 80 px on a 1280 px screen; the command tab gets
            // only side padding of 0.5% instead of a width.
            line_immagine.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_testo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_comando.SetPadding((int)(DialogUtils.dm.WidthPixels * 0.005), 0, (int)(DialogUtils.dm.WidthPixels * 0.005), 0);
            line_reset.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_fatto.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_indietro.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_chiudi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);

            line_testo.LayoutParameters.Height = LinearLayout.LayoutParams.MatchParent;
            line_comando.LayoutParameters.Height = LinearLayout.LayoutParams.MatchParent;
            line_immagine.LayoutParameters.Height = LinearLayout.LayoutParams.MatchParent;
            line_reset.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_fatto.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_indietro.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_chiudi.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;

            head.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            head.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);

            line_body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
            line_body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;

            // Tab icons are half the header height, for example 48 px for a 96 px header.
            img_immagine.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            img_testo.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            img_comando.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            img_reset.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            img_fatto.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            img_indietro.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);
            img_chiudi.LayoutParameters.Height = (int)(head.LayoutParameters.Height * 0.5);

            // These WrapContent heights are the ones in effect when layout runs, since they are
            // set last.
            line_testo.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_comando.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_immagine.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_reset.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_fatto.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_indietro.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;
            line_chiudi.LayoutParameters.Height = LinearLayout.LayoutParams.WrapContent;

            line_logo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);

            // The body splits into options (55%) and buttons (45% less 20 px); with a 704 px body
            // that gives 387 and 296 px.
            line_options.LayoutParameters.Height = (int)(line_body.LayoutParameters.Height * 0.55);
            line_buttons.LayoutParameters.Height = (int)(line_body.LayoutParameters.Height * 0.45) - 20;

            // The three option columns take 32%, 30% and 38% of the width, 100% in total, and all
            // three take the options height.
            line_position.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.32);
            posbottom2.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.3);
            line_edit.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.38);

            line_position.LayoutParameters.Height = line_options.LayoutParameters.Height;
            posbottom2.LayoutParameters.Height = line_options.LayoutParameters.Height;
            line_edit.LayoutParameters.Height = line_options.LayoutParameters.Height;

            // The style buttons row and the overlay checkbox each get half the width of the edit
            // column.
            line_stile.LayoutParameters.Width = (int)(line_edit.LayoutParameters.Width * 0.5);
            testosopra.LayoutParameters.Width = (int)(line_edit.LayoutParameters.Width * 0.5);

            testo.LayoutParameters.Width = line_edit.LayoutParameters.Width;
            // The text box, the position grid and the preview frame use 77% of the options height
            // minus 10 px.
            testo.LayoutParameters.Height = (int)(line_edit.LayoutParameters.Height * 0.77 - 10);

            // The inner position grid is 90% of its column; on 1280 px the column is 409 px and
            // the grid 368 px.
            line_positioninterno.LayoutParameters.Width = (int)(line_position.LayoutParameters.Width * 0.9);
            line_positioninterno.LayoutParameters.Height = (int)(line_position.LayoutParameters.Height * 0.77 - 10);


            ViewGroup.MarginLayoutParams paramlinef = new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            // One-pixel margins on every side keep the five position cells apart.
            paramlinef.SetMargins(1, 1, 1, 1);
            LinearLayout.LayoutParams parambutton = new LinearLayout.LayoutParams(paramlinef);

            // Top and bottom cells share one LayoutParams object: the full grid width less 10 and
            // a quarter of its height less 2; because it is shared, a later change to parambutton
            // resizes both.
            parambutton.Width = line_positioninterno.LayoutParameters.Width - 10;
            parambutton.Height = (int)(line_positioninterno.LayoutParameters.Height * 0.25) - 2;
            postop.LayoutParameters = parambutton;
            posbottom.LayoutParameters = parambutton;

            line_centerpos.LayoutParameters.Width = line_positioninterno.LayoutParameters.Width;
            line_centerpos.LayoutParameters.Height = (int)(line_positioninterno.LayoutParameters.Height * 0.5);

            LinearLayout.LayoutParams parambutton2 = new LinearLayout.LayoutParams(paramlinef);
            // Middle row: left and right are a quarter of the grid width less 8, center is half
            // plus 2; for a 368 px grid that is 84 + 186 + 84 = 354 px, plus 6 px of margins,
            // which fits within 368.
            parambutton2.Width = (int)(line_positioninterno.LayoutParameters.Width * 0.25) - 8;
            parambutton2.Height = (int)(line_positioninterno.LayoutParameters.Height * 0.5) - 2;
            posright.LayoutParameters = parambutton2;
            posleft.LayoutParameters = parambutton2;

            LinearLayout.LayoutParams parambutton3 = new LinearLayout.LayoutParams(paramlinef);
            parambutton3.Width = (int)(line_positioninterno.LayoutParameters.Width * 0.5) + 2;
            parambutton3.Height = (int)(line_positioninterno.LayoutParameters.Height * 0.5) - 2;
            poscenter.LayoutParameters = parambutton3;

            // All five cells start light blue; the click handlers turn the chosen one red.
            postop.SetBackgroundColor(Color.LightSkyBlue);
            posbottom.SetBackgroundColor(Color.LightSkyBlue);
            posleft.SetBackgroundColor(Color.LightSkyBlue);
            posright.SetBackgroundColor(Color.LightSkyBlue);
            poscenter.SetBackgroundColor(Color.LightSkyBlue);


            //frame parameters
            linemyframe.LayoutParameters.Width = line_positioninterno.LayoutParameters.Width;
            // The preview frame takes the grid's width and the text box's height, and the cell
            // scaling further down fits the cell into these two values.
            linemyframe.LayoutParameters.Height = (int)(line_options.LayoutParameters.Height * 0.77 - 10);

            LinearLayout gestorecolori = (LinearLayout)this.FindViewById(Resource.Id.line_color);
            // Color panel is 40% of the height and 22% of the width; the swatch is a square of 8%
            // of the width.
            gestorecolori.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.4);
            gestorecolori.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.22);

            coloreAttuale = (LinearLayout)this.FindViewById(Resource.Id.line_cattuale);
            coloreAttuale.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.08);
            coloreAttuale.LayoutParameters.Height = coloreAttuale.LayoutParameters.Width;

            TextView lblcolorattuale = (TextView)this.FindViewById(Resource.Id.lblC);
            TextView lblcolorattuale2 = (TextView)this.FindViewById(Resource.Id.lblCA);
            DialogUtils.InitializeHeadFont(lblcolorattuale, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblcolorattuale2, DialogUtils.dm.WidthPixels);

            lblcolorattuale.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblcolorattuale.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.6);

            DialogUtils.initializeLabel(lblcolorattuale, gestorecolori);

            LinearLayout comandirapidi = (LinearLayout)this.FindViewById(Resource.Id.line_comandirapidi);
            comandirapidi.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.4);
            comandirapidi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.25);
            line_comandiCont = (LinearLayout)this.FindViewById(Resource.Id.line_comandicontainer);
            line_comandiCont.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.18);
            line_comandiCont.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.25);
            btncomandi = (Button)FindViewById(Resource.Id.btncomandi);
            DialogUtils.initializeButtonFont(btncomandi, DialogUtils.dm.WidthPixels);

            // With no quick command row the popup opens in create mode with an empty method array
            // and the current text as testoScritto; otherwise it opens in edit mode, passing the
            // existing row and the comandoRapido fields as the method array.
            btncomandi.Click += delegate (object a, EventArgs b) {
                if(line_comandiCont.ChildCount == 0)
                    ShowLeggiTesto(this, "Leggi Testo", false, null, new string[] { "" }, ct.testo);
                else
                {
                    ShowLeggiTesto(this, this.comandoRapido[0], true, line_comandiCont.GetChildAt(0),
                    this.comandoRapido.ToArray(), "");                  
                }
            };

            TextView lblcmdrapido = (TextView)this.FindViewById(Resource.Id.lblCR);
            DialogUtils.InitializeHeadFont(lblcmdrapido, DialogUtils.dm.WidthPixels);
            lblcmdrapido.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblcmdrapido.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.9);
            DialogUtils.initializeLabel(lblcmdrapido, comandirapidi);

            this.fontlist = new DialogListView(this);
            fontlist.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.26);
            fontlist.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.27);

            LinearLayout gestorefont = (LinearLayout)this.FindViewById(Resource.Id.line_fontlist);
            gestorefont.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.4);
            gestorefont.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.3);

            gestorefont.AddView(fontlist);

            TextView lblfontlist = (TextView)this.FindViewById(Resource.Id.lblF);

            DialogUtils.InitializeHeadFont(lblfontlist, DialogUtils.dm.WidthPixels);
            lblfontlist.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblfontlist.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.6);

            DialogUtils.initializeLabel(lblfontlist, gestorefont);

            // Two empty entries before and after the font names let the first and last fonts
            // scroll into the middle of the five visible rows; FontAdapter subtracts 2 to map a
            // row back to Fonts.fontNames.
            List<string> fonts = new List<string>();
            fonts.Add("");
            fonts.Add("");
            foreach (string s in Fonts.fontNames)
                fonts.Add(s);
            fonts.Add("");
            fonts.Add("");

            // Rows are one fifth of the list height, so five rows show at once; true marks this
            // adapter as the font list.
            FontAdapter fontAdapter = new FontAdapter(this,
              Resource.Layout.RowTemplate, fonts.ToArray(), this, true, fontlist.LayoutParameters.Height/5);

            fontlist.Adapter = fontAdapter;

            int iConta;
            // The size list holds 74 entries: indexes 0-1 and 72-73 are empty padding and indexes
            // 2-71 hold "1" to "70", so row position p stands for size p - 1.
            string[] sizeInt = new string[74];
            sizeInt[0] = sizeInt[1] = "";
            for (iConta = 1; iConta < 71; iConta++)
                sizeInt[iConta+1] = iConta.ToString();
            sizeInt[73] = sizeInt[72] = "";

            LinearLayout gestoresize = (LinearLayout)this.FindViewById(Resource.Id.line_sizelist);
            gestoresize.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.4);
            gestoresize.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.2);

            TextView lblsizelist = (TextView)this.FindViewById(Resource.Id.lblS);
            DialogUtils.InitializeHeadFont(lblsizelist, DialogUtils.dm.WidthPixels);

            sizelist = new DialogListView(this);
            sizelist.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);
            sizelist.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.27);

            gestoresize.AddView(sizelist);

            lblsizelist.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblsizelist.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.7);
            DialogUtils.initializeLabel(lblsizelist, gestoresize);

            // false makes this adapter the size list, with the same one-fifth row height.
            FontAdapter sizeAdapter = new FontAdapter(this,
            Resource.Layout.RowTemplate, sizeInt, this, false, sizelist.LayoutParameters.Height/5);
            sizelist.Adapter = sizeAdapter;
            // Font initialize

            DialogUtils.InitializeHeadFont(lbl_chiudi, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbl_comando, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbl_fatto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbl_immagine, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbl_indietro, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbl_reset, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbl_testo, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblposition, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblanteprima, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lbltesto, DialogUtils.dm.WidthPixels);


            // The selected cell's size is read before scaling, so the preview keeps its aspect
            // ratio.
            int wc = Base.GrigliaUtils.cellaSelezionata.Width, hc = Base.GrigliaUtils.cellaSelezionata.Height;

            this.ct = new CellaView(this);
            this.ct.clone();

            // In prediction mode the static ModificaContenutiActivity.c is pointed at the selected
            // grid cell, so every later read of c in this activity uses that cell.
            if (cellPrediction == true)
                ModificaContenutiActivity.c = Base.GrigliaUtils.cellaSelezionata;
            // An image path is copied only when it is non-null and non-empty; primoDisegno is set
            // on ct in that case.
            if (ModificaContenutiActivity.c.pathImmagine != null && ModificaContenutiActivity.c.pathImmagine != "")
            {
                ct.pathImmagine = ModificaContenutiActivity.c.pathImmagine;
                ct.primoDisegno = true;
            }
            CellaView origine = ModificaContenutiActivity.c; // testo e stile da modificare: quelli della cella, o quelli non salvati della cella temporanea
            // The flag exists only when OnSaveInstanceState stored it; if LoadTmp fails, origine
            // stays the source cell.
            if(savedInstanceState != null && savedInstanceState.GetBoolean("CellaTmp", false))
            {
                System.Console.WriteLine("A tmp cell was found to be loaded.");
                if(ct.LoadTmp(GrigliaUtils.parent.nomeGriglia))
                {
                    origine = ct;
                    System.Console.WriteLine("Loaded from tmp files");
                }
            }
            // Fill and animation flags always come from c, even when text and style were restored
            // from temporary files.
            ct.riempiContenuti = ModificaContenutiActivity.c.riempiContenuti;
            ct.riempiForma = ModificaContenutiActivity.c.riempiForma;
            ct.notAnimate = ModificaContenutiActivity.c.notAnimate;

            ct.testo = origine.testo;

            // Fonts.currSel is shared static state; FontAdapter.performClick writes it too.
            Fonts.currSel = origine.Xml_tipoFont;
            sizeOfText = (int)origine.Xml_sizeFont;

            ct.textColor = origine.textColor;
            textColor = ct.textColor;

            ct.SovraImpressa = origine.SovraImpressa;
            this.positionOfText = origine.posizioneTesto;

            ct.verticale = origine.verticale;
            ct.bold = origine.bold;
            ct.italic = origine.italic;
            ct.underline = origine.underline;
            ct.barrato = origine.barrato;
            ct.rapportoDimensioniAnteprima = ModificaContenutiActivity.c.rapportoDimensioniAnteprima;

            // testosopra's handler is attached only further down, so setting Checked here does not
            // touch ct.
            testosopra.Checked = ct.SovraImpressa;
            coloreAttuale.SetBackgroundColor(this.textColor);

            // Fires the toggle handlers so the buttons show the loaded styles; each handler still
            // sees its flag false, sets it true and sets the ct field, which is already true.
            // Setting testoverticale runs its handler the same way.
            if (ct.bold)
                btnbold.CallOnClick();
            if (ct.italic)
                btnitalic.CallOnClick();
            if (ct.underline)
                btnunderline.CallOnClick();
            if (ct.barrato)
                btnbarrato.CallOnClick();
            if (ct.verticale)
                testoverticale.Checked = true;

            if (!(ct.SovraImpressa)) testosopra.Checked = false;
            ViewGroup.MarginLayoutParams param = new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            param.SetMargins(0, 0, 0, 0);
            LinearLayout.LayoutParams param3 = new LinearLayout.LayoutParams(param);

            // sh holds the frame width and sw the frame height; the branches below compare the
            // cell's width with sh and its height with sw.
            int sh = linemyframe.LayoutParameters.Width, sw = linemyframe.LayoutParameters.Height;

            // The longer side is scaled to the frame first, then both again if the other side
            // still overflows. A 400x300 cell in a 300x150 frame gives scale 1.333 and 300x225,
            // then scale2 1.5 and 200x150, so ct.sw = 1.333 and ct.sh = 1.5. A square cell matches
            // neither branch and keeps its own size, leaving ct.sw and ct.sh unchanged.
            if (wc > hc)
            {
                float scale = ((float)wc) / ((float)sh);
                wc = (int)(((float)wc) / scale); hc = (int)(((float)hc) / scale);
                ct.sw = scale;
                if (hc > sw)
                {
                    float scale2 = ((float)hc) / ((float)sw);
                    wc = (int)(((float)wc) / scale2); hc = (int)(((float)hc) / scale2);
                    ct.sh = scale2;
                }
            }
            else if (hc > wc)
            {
                float scale = ((float)hc) / ((float)sw);
                wc = (int)(((float)wc) / scale); hc = (int)(((float)hc) / scale);
                ct.sw = scale;
                if (wc > sh)
                {
                    float scale2 = ((float)wc) / ((float)sh);
                    wc = (int)(((float)wc) / scale2); hc = (int)(((float)hc) / scale2);
                    ct.sh = scale2;
                }
            }

            param3.Height = hc;
            param3.Width = wc;
            ct.LayoutParameters = param3;

            // ct may already be a child here, added by the toggle handlers fired above; clearing
            // the frame first avoids adding a view that still has a parent, which Android rejects
            // with an exception.
            linemyframe.RemoveAllViews();

            linemyframe.AddView(this.ct);

            ct.cellaIn = (CellaIn)(-1); //INDICAZIONE PRIMO ACCESSO

            // The quick command is looked up among the commands taken from c.
            ct.comandi = ModificaContenutiActivity.c.comandi;
            if ((this.comandoRapido = ct.haComandoRapido()) != null)
            {
                // When a quick command exists, a row is inflated from CMDLayout showing the
                // translated command name and comandoRapido[1], and the button text switches to
                // edit.
                LayoutInflater mInflater = (LayoutInflater)this.GetSystemService(Context.LayoutInflaterService);
                View a = mInflater.Inflate(Resource.Layout.CMDLayout, null);


                LinearLayout l = (LinearLayout)a.FindViewById(Resource.Id.cmdline);
                ImageView img = (ImageView)a.FindViewById(Resource.Id.cmdimage);
                TextView txt = (TextView)a.FindViewById(Resource.Id.cmdname);
                TextView opt = (TextView)a.FindViewById(Resource.Id.cmdoptions);

                // The image is square, half the container height less 2; both labels take the
                // remaining width less 4 px.
                img.LayoutParameters.Height = line_comandiCont.LayoutParameters.Height / 2 - 2;
                img.LayoutParameters.Width = line_comandiCont.LayoutParameters.Height / 2 - 2;

                l.LayoutParameters.Height = line_comandiCont.LayoutParameters.Height / 2 - 2;
                l.LayoutParameters.Width = (int)(line_comandiCont.LayoutParameters.Width*0.95);

                txt.LayoutParameters.Width = line_comandiCont.LayoutParameters.Width - line_comandiCont.LayoutParameters.Height / 2 - 4;
                txt.Text = Comandi.GetTranslationFor(this, comandoRapido[0]);

                opt.LayoutParameters.Width = line_comandiCont.LayoutParameters.Width - line_comandiCont.LayoutParameters.Height / 2 - 4;
                opt.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 100);
                opt.Text = comandoRapido[1];

                DialogUtils.InitializeHeadFont(txt, DialogUtils.dm.WidthPixels);
                img.SetBackgroundResource(Resource.Drawable.Base);

                a.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, line_comandiCont.LayoutParameters.Height / 2);//width, height

                line_comandiCont.AddView(a);

                btncomandi.Text = this.Resources.GetString(Resource.String.lblEdit);
            }
 
            // Post defers this until after OnCreate, once the view is attached; it selects the
            // loaded size and font, which scrolls both lists, and only then installs the scroll
            // handlers. For example sizeOfText 11 gives row 12, which performClick maps back to
            // size 11.
            line_buttons.Post(() => {
                
                ((FontAdapter)this.sizelist.Adapter).performClick(2 + (this.sizeOfText-1));
                ((FontAdapter)this.fontlist.Adapter).performClick(2 + Fonts.getPositionByName(Fonts.currSel));
                SetPerformClickAfterScroll(sizelist, fontlist);
            });


            // These values are written to ct now and again by the posted performClick calls once
            // the lists are ready.
            testo.Text = ct.testo;
            ct.textColor = textColor;
            ct.Xml_sizeFont = sizeOfText;
            ct.posizioneTesto = positionOfText;
            ct.Xml_tipoFont = Fonts.currSel;
            coloreAttuale.Click += delegate (object a, EventArgs b)
            {
                ShowDialogColorAlert(this, ct, linemyframe);
            };



            // The overlay checkbox stores its state in ct.SovraImpressa and redraws the preview.
            testosopra.CheckedChange += delegate (object a, CompoundButton.CheckedChangeEventArgs b)
            {
                ct.SovraImpressa = testosopra.Checked;
                linemyframe.RemoveView(ct);
                linemyframe.AddView(ct);
            };

            // Prediction mode locks the text and quick command and hides the image, text and
            // command tabs, so only the style can change.
            if (cellPrediction == true)
            {
                testo.Enabled = false;
                testo.Focusable = false;
                comandirapidi.Alpha = 0.5f;
                btncomandi.Enabled = false;
                btncomandi.Clickable = false;
                line_immagine.Visibility = ViewStates.Gone;
                line_testo.Visibility = ViewStates.Gone;
                line_comando.Visibility = ViewStates.Gone;
            }
            else
            {
                // The image and command tabs disable themselves on the first tap so a second tap
                // is ignored; the text tab's handler is empty.
                line_immagine.Click += delegate (object a, EventArgs b)
                {
                    line_immagine.Clickable = false;
                    GoToImage();
                };
                line_testo.Click += delegate (object a, EventArgs b)
                {
                };
                line_comando.Click += delegate (object a, EventArgs b)
                {
                    line_comando.Clickable = false;
                    GoToComandi();
                };
            }

            // After confirmation, Reset restores defaults: center and size 6 in prediction mode,
            // otherwise empty text at the bottom with size 11; in both modes it sets the Default
            // font, black, overlay on, no quick command and no styles.
            line_reset.Click += delegate (object a, EventArgs b)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertResetTitle), Resources.GetString(Resource.String.alertMsgResetText), true, res => {

                    if (res == Result.Ok) {

                        if (cellPrediction == true)
                        {
                            ct.posizioneTesto = Position.center;
                            ct.Xml_sizeFont = 6;
                        }
                        else
                        {
                            ct.testo = "";
                            testo.Text = "";
                            ct.posizioneTesto = Position.bottom;
                            ct.Xml_sizeFont = 11;
                        }
                        (cellPrediction == true ? poscenter : posbottom).CallOnClick();

                        ct.Xml_tipoFont = "Default";

                        // Adding 2 skips the two padding rows at the top of the font list.
                        fontAdapter.performClick(Fonts.getPositionByName("Default") + 2);

                        ct.textColor = Color.Black;

                        ct.SovraImpressa = true;

                        // Removes the quick command from ct.comandi and clears its row, so
                        // btncomandi opens in create mode next time.
                        ct.comandi.Remove(ct.haComandoRapido());
                        comandoRapido = null;

                        line_comandiCont.RemoveAllViews();

                        linemyframe.RemoveView(ct);
                        linemyframe.AddView(ct);

                        coloreAttuale.SetBackgroundColor(ct.textColor);

                        // Size 11 maps to row 12; the +1 undoes performClick's p - 1.
                        sizeAdapter.performClick(((int)ct.Xml_sizeFont) + 1);

                        // Styles are cleared directly, not through the toggle handlers, so the
                        // flags and drawables are reset one by one here.
                        ct.bold = false;
                        ct.italic = false;
                        ct.barrato = false;
                        ct.underline = false;

                        btnbold.SetBackgroundResource(Resource.Drawable.bold);
                        bbold = false;

                        btnitalic.SetBackgroundResource(Resource.Drawable.italic);
                        bitalic = false;

                        btnunderline.SetBackgroundResource(Resource.Drawable.underline);
                        bunderline = false;

                        btnbarrato.SetBackgroundResource(Resource.Drawable.strikeout);
                        bbarrato = false;
                    }
                }, this);
            };

            line_fatto.Click += delegate (object a, EventArgs b)
            {
                // Disabled first so a second tap is ignored.
                line_fatto.Clickable = false;
                // Prediction mode copies only style fields to the selected grid cell and never the
                // text; otherwise the text is copied too and ModificaContenutiActivity.salva is
                // called before closing.
                if (cellPrediction == true)
                {
                    // With no selected cell a toast is shown and the screen stays open.
                    if (Base.GrigliaUtils.cellaSelezionata == null)
                    {
                        Toast.MakeText(this, Resource.String.tMsgErrorSavingInfo, ToastLength.Short).Show();
                    }
                    else
                    {
                        Base.GrigliaUtils.cellaSelezionata.posizioneTesto = ct.posizioneTesto;
                        Base.GrigliaUtils.cellaSelezionata.Xml_tipoFont = ct.Xml_tipoFont;
                        Base.GrigliaUtils.cellaSelezionata.textColor = ct.textColor;
                        Base.GrigliaUtils.cellaSelezionata.Xml_sizeFont = ct.Xml_sizeFont;
                        Base.GrigliaUtils.cellaSelezionata.SovraImpressa = ct.SovraImpressa;
                        Base.GrigliaUtils.cellaSelezionata.verticale = ct.verticale;
                        Base.GrigliaUtils.cellaSelezionata.bold = ct.bold;
                        Base.GrigliaUtils.cellaSelezionata.italic = ct.italic;
                        Base.GrigliaUtils.cellaSelezionata.underline = ct.underline;
                        Base.GrigliaUtils.cellaSelezionata.barrato = ct.barrato;

                        DActivityManager.closeNormale();
                    }
                }
                else
                {
                    ModificaContenutiActivity.c.posizioneTesto = ct.posizioneTesto;
                    ModificaContenutiActivity.c.Xml_tipoFont = ct.Xml_tipoFont;
                    ModificaContenutiActivity.c.textColor = ct.textColor;
                    ModificaContenutiActivity.c.Xml_sizeFont = ct.Xml_sizeFont;
                    ModificaContenutiActivity.c.SovraImpressa = ct.SovraImpressa;
                    ModificaContenutiActivity.c.verticale = ct.verticale;
                    ModificaContenutiActivity.c.bold = ct.bold;
                    ModificaContenutiActivity.c.italic = ct.italic;
                    ModificaContenutiActivity.c.underline = ct.underline;
                    ModificaContenutiActivity.c.barrato = ct.barrato;
                    ModificaContenutiActivity.c.testo = ct.testo;
                    ModificaContenutiActivity.salva(this);
                    DActivityManager.closeNormale();
                }
            };
            // Back leaves without copying ct into the cell; quick command edits were already
            // written to c by ShowLeggiTesto.
            line_indietro.Click += delegate (object a, EventArgs b)
            {
                DActivityManager.closeNormale();
            };
            line_chiudi.Click += delegate (object a, EventArgs b)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true, res =>
                {
                    if (res == Result.Ok) DActivityManager.close();
                }, this);
            };

            // Every edit copies the whole text to ct and redraws the preview.
            testo.AfterTextChanged += delegate (object a, AfterTextChangedEventArgs b)
            {
                string c = testo.Text;
                ct.testo = testo.Text;
                linemyframe.RemoveView(ct);
                linemyframe.AddView(ct);
            };

            // Each position cell turns itself red and the other four light blue, stores its
            // Position in both positionOfText and ct and redraws, so one cell is red at a time.
            postop.Click += delegate (object a, EventArgs b)
            {
                postop.SetBackgroundColor(Color.Red);
                this.positionOfText = Position.top;
                ct.posizioneTesto = Position.top;
                posbottom.SetBackgroundColor(Color.LightSkyBlue);
                poscenter.SetBackgroundColor(Color.LightSkyBlue);
                posright.SetBackgroundColor(Color.LightSkyBlue);
                posleft.SetBackgroundColor(Color.LightSkyBlue);
                linemyframe.RemoveView(ct);
                linemyframe.AddView(ct);
            };
            posbottom.Click += delegate (object a, EventArgs b)
            {
                posbottom.SetBackgroundColor(Color.Red);
                this.positionOfText = Position.bottom;
                ct.posizioneTesto = Position.bottom;
                postop.SetBackgroundColor(Color.LightSkyBlue);
                poscenter.SetBackgroundColor(Color.LightSkyBlue);
                posright.SetBackgroundColor(Color.LightSkyBlue);
                posleft.SetBackgroundColor(Color.LightSkyBlue);
                linemyframe.RemoveView(ct);
                linemyframe.AddView(ct);
            };

            poscenter.Click += delegate (object a, EventArgs b)
            {
                poscenter.SetBackgroundColor(Color.Red);
                this.positionOfText = Position.center;
                ct.posizioneTesto = Position.center;
                posbottom.SetBackgroundColor(Color.LightSkyBlue);
                postop.SetBackgroundColor(Color.LightSkyBlue);
                posright.SetBackgroundColor(Color.LightSkyBlue);
                posleft.SetBackgroundColor(Color.LightSkyBlue);

                linemyframe.RemoveView(ct);
                linemyframe.AddView(ct);
            };
            posright.Click += delegate (object a, EventArgs b)
            {
                posright.SetBackgroundColor(Color.Red);
                this.positionOfText = Position.right;
                ct.posizioneTesto = Position.right;
                posbottom.SetBackgroundColor(Color.LightSkyBlue);
                poscenter.SetBackgroundColor(Color.LightSkyBlue);
                postop.SetBackgroundColor(Color.LightSkyBlue);
                posleft.SetBackgroundColor(Color.LightSkyBlue);
                linemyframe.RemoveView(ct);
                linemyframe.AddView(ct);
            };
            posleft.Click += delegate (object a, EventArgs b)
            {
                posleft.SetBackgroundColor(Color.Red);
                this.positionOfText = Position.left;
                ct.posizioneTesto = Position.left;
                posbottom.SetBackgroundColor(Color.LightSkyBlue);
                poscenter.SetBackgroundColor(Color.LightSkyBlue);
                posright.SetBackgroundColor(Color.LightSkyBlue);
                postop.SetBackgroundColor(Color.LightSkyBlue);
                linemyframe.RemoveView(ct);
                linemyframe.AddView(ct);
            };
        }

        /// <summary>
        /// Copies text, position, font, color, size and styles from ct into c without closing; an
        /// exception is reported through DialogUtils.SaveError and not rethrown.
        /// </summary>
        protected void SalvaCella()
        {
            try {
                ModificaContenutiActivity.c.posizioneTesto = this.ct.posizioneTesto;
                ModificaContenutiActivity.c.testo = this.ct.testo;
                ModificaContenutiActivity.c.Xml_tipoFont = this.ct.Xml_tipoFont;
                ModificaContenutiActivity.c.textColor = this.ct.textColor;
                ModificaContenutiActivity.c.Xml_sizeFont = this.ct.Xml_sizeFont;

                ModificaContenutiActivity.c.SovraImpressa = this.ct.SovraImpressa;
                ModificaContenutiActivity.c.verticale = this.ct.verticale;
                ModificaContenutiActivity.c.bold = ct.bold;
                ModificaContenutiActivity.c.italic = ct.italic;
                ModificaContenutiActivity.c.underline = ct.underline;
                ModificaContenutiActivity.c.barrato = ct.barrato;
            }
            catch (System.Exception exc)
            {
                DialogUtils.SaveError("TestoActivity SalvaCella()", exc.Message + "\n" + exc.Data);
            }

        }

        /// <summary>
        /// After saving into c, returns Result.FirstUser with "Salva" set to 0 to the activity that
        /// started this one, then finishes.
        /// </summary>
        protected virtual void GoToImage()
        {
            SalvaCella();
            var intent = new Intent();
            intent.PutExtra("Salva", 0);
            this.SetResult(Result.FirstUser, intent);
            this.Finish();
        }

        /// <summary>
        /// After saving into c, opens ComandiActivity with "From" set to 0 and finishes this
        /// activity.
        /// </summary>
        protected virtual void GoToComandi()
        {
            SalvaCella();
            Intent intent = new Intent(this, typeof(ComandiActivity));
            intent.PutExtra("From", 0);
            this.StartActivity(intent);
            this.Finish();
        }

        /// <summary>
        /// Installs touch and scroll handlers that select the row under the list's vertical middle
        /// once a touch-driven scroll stops.
        /// </summary>
        protected virtual void SetPerformClickAfterScroll(ListView sizelist, ListView fontlist)
        {
            // A Touch subscriber marks the event handled by default in Xamarin.Android, so the
            // event is forwarded to OnTouchEvent to keep the list scrolling.
            sizelist.Touch += (sender, e) => {
                sizelist.OnTouchEvent(e.Event);
                ChangeSizeByTouch = true;
            };

            sizelist.ScrollStateChanged += (sender, e) => {

                System.Console.WriteLine("sizelist scrollstate changed called by TestoActivity");
                // On Idle after a touch, the row at half the list height is selected;
                // PointToPosition returns -1 when no row is there, which performClick clamps to
                // row 2, the first real entry.
                if (e.ScrollState == ScrollState.Idle)
                {
                    if (this.ChangeSizeByTouch == true)
                    {
                        this.RunOnUiThread(() => {
                            sizelist.Invalidate();
                            ((FontAdapter)sizelist.Adapter).performClick(sizelist.PointToPosition(0, sizelist.LayoutParameters.Height/2));
                        });
                    }
                }
            };

            fontlist.Touch += (sender, e) => {
                fontlist.OnTouchEvent(e.Event);
                ChangeFontByTouch = true;
            };

            fontlist.ScrollStateChanged += (sender, e) => {
                System.Console.WriteLine("fontList scrollstate changed called by TestoActivity");
                if (e.ScrollState == ScrollState.Idle)
                {
                    if (this.ChangeFontByTouch == true)
                    {
                        this.RunOnUiThread(() => {
                            fontlist.Invalidate();
                            ((FontAdapter)fontlist.Adapter).performClick(fontlist.PointToPosition(0, fontlist.LayoutParameters.Height / 2));
                        });
                    }
                }
            };
        }

        /// <summary>
        /// Adapter for both lists; fontOrSize decides whether a selection sets the font or the
        /// size, and sel keeps the chosen row position.
        /// </summary>
        protected class FontAdapter : ArrayAdapter<string>
        {
            protected LayoutInflater mInflater;
            protected string[] mstrings;
            protected TestoActivity mparent;
            protected int mViewResourceId;
            public int sel = 0;
            protected bool fontOrSize;
            protected int dimensione;
            /// <summary>
            /// dim is the row height in pixels, one fifth of the list height.
            /// </summary>
            public FontAdapter(Context ctx, int viewResourceId,
              string[] strings, TestoActivity parent, bool font, int dim) : base(ctx, viewResourceId, strings)
            {
                mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
                mViewResourceId = viewResourceId;
                mstrings = strings; mparent = parent;
                fontOrSize = font;
                dimensione = dim;
            }
            /// <summary>
            /// Returns the length of the padded array passed to the constructor, padding included.
            /// </summary>
            public int GetCount()
            {
                return mstrings.Length;
            }
            public string GetItem(int position)
            {
                return mstrings[position];
            }

            /// <summary>
            /// Clamps position to the real entries, 2 to Length - 3, then applies it: for the
            /// 74-entry size list, 80 becomes 71 (size 70) and 0 becomes 2 (size 1). Scrolling row
            /// position - 2 to the top, with five rows visible, puts the selection in the middle;
            /// then the list refreshes and ct redraws.
            /// </summary>
            public virtual void performClick(int position)
            {
                if (position > (mstrings.Count() - 3))
                    position -= (position - (mstrings.Count() - 3));
                if (position < 2)
                    position = 2;
                sel = position;
                if (fontOrSize == true)
                {
                    // Font rows map to fontNames[position - 2], skipping the two leading empty
                    // entries.
                    Fonts.currSel = Fonts.fontNames[position - 2];
                    mparent.ct.Xml_tipoFont = Fonts.currSel;
                    mparent.fontlist.SmoothScrollToPositionFromTop(position - 2, 0);
                }
                else
                {
                    // Size rows map to position - 1, so row 2 is size 1 and row 12 is size 11.
                    mparent.sizeOfText = (position + 1) - 2;
                    mparent.ct.Xml_sizeFont = (position + 1) - 2;
                    mparent.sizelist.SmoothScrollToPositionFromTop(position - 2, 0);
                }
                this.NotifyDataSetChanged();
                mparent.linemyframe.RemoveView(mparent.ct);
                mparent.linemyframe.AddView(mparent.ct);
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // A new row is inflated on every call, so convertView is not reused and each row
                // gets its own click handler.
                convertView = mInflater.Inflate(mViewResourceId, null);
                // Positions outside the array get an empty row.
                if (position < 0 || position > mstrings.Length - 1)
                {
                    //The view is remaining empty for the extra element
                    return convertView;
                }
                LinearLayout l = (LinearLayout)convertView.FindViewById(Resource.Id.cmdline);
                TextView categoryName = (TextView)
                  convertView.FindViewById(Resource.Id.fontname);
                // The label takes the fixed row height passed as dim.
                categoryName.LayoutParameters.Height = dimensione;
                categoryName.Text = mstrings[position];
                DialogUtils.InitializeHeadFont(categoryName, DialogUtils.dm.WidthPixels);

                // Tapping any row, padding included, selects it; performClick moves padding rows
                // to the nearest real entry.
                categoryName.Click += delegate (object a, EventArgs b)
                {
                    performClick(position);
                };
                return convertView;
            }
        }
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Request code 0 carries the text-to-speech data check result: on success the
            // available voices, then the installed engines, are listed in two alerts shown one
            // after the other; otherwise a toast appears and the install data screen opens. Other
            // request codes only set Result.Ok.
            if (requestCode == 0)
            {
                if (resultCode == Result.Ok || resultCode == Result.FirstUser)
                {
                    IList<string> avaibleVoices = data.GetStringArrayListExtra("availableVoices");
                    // Voices are joined one per line, so ["a", "b"] gives "a\nb".
                    string listOfVoice = avaibleVoices[0];
                    int i = 1;
                    while (avaibleVoices.Count > i)
                    {
                        listOfVoice += "\n" + avaibleVoices[i];
                        i++;
                    }
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertAvaiableVoiceTitle), listOfVoice, false, res => {
                        // Engine names are joined the same way, one per line.
                        IList<TextToSpeech.EngineInfo> engines = this.SpeechText.Engines;
                        listOfVoice = engines[0].Name;
                        i = 1;
                        while (engines.Count > i)
                        {
                            listOfVoice += "\n" + engines[i].Name;
                            i++;
                        }
                        DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertAvaiableVoiceTitle), listOfVoice, false, res2 => {
                        }, this);
                    }, this);
                }
                else
                {
                    Toast.MakeText(this, Resource.String.tMsgNoVoice, ToastLength.Long).Show();
                    System.Threading.Thread.Sleep(1000);
                    var installIntent = new Intent();
                    installIntent.SetAction(TextToSpeech.Engine.ActionInstallTtsData);
                    this.StartActivity(installIntent);
                }
            }
            else
            {
                SetResult(Result.Ok);
            }
        }
        /// <summary>
        /// Finds the engine whose Label equals the selected item and rebuilds SpeechText on it with
        /// this activity as its init listener and the default locale; with no match nothing
        /// changes, and if creation throws an alert offers to open the install data screen.
        /// </summary>
        public void OnItemSelected(AdapterView av, View v, int pos, long id)
        {
            string name = "";
            foreach (TextToSpeech.EngineInfo e in SpeechText.Engines)
            {
                if ((string)av.GetItemAtPosition(pos) == e.Label)
                    name = e.Name;
            }
            if (name != "")
            {
                try
                {
                    SpeechText = new TextToSpeech(this, this, name);
                    SpeechText.SetLanguage(Locale.Default);
                }
                catch
                {
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgNoVoiceFounded), true, res => {

                        if (res == Result.Ok)
                        {
                            var installIntent = new Intent();
                            installIntent.SetAction(TextToSpeech.Engine.ActionInstallTtsData);
                            this.StartActivity(installIntent);
                        }
                    }, this);
                }
            }
        }
        /// <summary>
        /// With nothing selected an alert is shown and, whatever it returns, the install data
        /// screen opens.
        /// </summary>
        public void OnNothingSelected(AdapterView parent)
        {
            DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgNoVoiceFounded), true, res => {
                var installIntent = new Intent();
                installIntent.SetAction(TextToSpeech.Engine.ActionInstallTtsData);
                this.StartActivity(installIntent);
            }, this);
        }

        /// <summary>
        /// Makes the button a square of 4% of the given width, for example 51 px for 1280.
        /// </summary>
        public void initializeButtonDim(Button b, int totalwidth)
        {
            b.LayoutParameters.Height = (int)(totalwidth * 0.04);
            b.LayoutParameters.Width = (int)(totalwidth * 0.04);
        }
        /// <summary>
        /// Opens ColorPopup with the current color; the chosen color is stored in textColor and on
        /// the cell, shown in the swatch, and the cell is redrawn.
        /// </summary>
        private void ShowDialogColorAlert(Context ctx, CellaView c, LinearLayout frame)
        {
            (new ColorPopup(this, this.textColor, color =>
            {
                this.textColor = color;
                c.textColor = color;
                coloreAttuale.SetBackgroundColor(color);
                frame.RemoveView(c);
                frame.AddView(c);
            }, true)).Show();
        }
        
        /// <summary>
        /// Shows the leggi testo.
        /// </summary>
        /// <param name="ctx">Context</param>
        /// <param name="modifica">If the comand will be edited or created</param>
        /// <param name="comando">The comando panel in the linear layout</param>
        public void ShowLeggiTesto(Context ctx, string tmpcmd, bool modifica, View comando,
            string[] metodo, string testoScritto)
        {
            // Create mode labels the save button with btnSave, edit mode with popupBtnSaveEdits.
            string btnsave = this.Resources.GetString(Resource.String.btnSave);
            string text = "";
            string type = "", engine = "";
            // engine defaults to index 2; in edit mode, when index 2 is the type marker "Sintesi"
            // or "Registrazione", the type comes from there and index 3, when present, becomes the
            // engine.
            if (metodo.Length > 2)
                engine = metodo[2];
            if (modifica == true)
            {
                btnsave = this.Resources.GetString(Resource.String.popupBtnSaveEdits);
                if (comando != null && metodo != null)
                {
                    if (metodo.Length > 2 && (metodo[2] == "Sintesi" || metodo[2] == "Registrazione")) 
                    {
                        type = metodo[2];
                        if (metodo.Length > 3)
                            engine = metodo[3];
                    }
                    else
                    {
                        // Without a type marker the type follows the command name: "Leggi Testo"
                        // means "Sintesi", anything else "Registrazione".
                        if (metodo.Length != 0 && metodo[0] == "Leggi Testo")
                        {
                            type = "Sintesi";
                        }
                        else
                            type = "Registrazione";
                    }
                    // Edit mode starts the popup from the options text shown in the existing row.
                    TextView c = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                    text = c.Text;
                }
            }
            // When the type is "Sintesi" and no text was found, the popup starts from
            // testoScritto.
            if (type=="Sintesi" && text=="")
                text = testoScritto;
            new LeggiTestoPopup(this, btnsave, text, type, engine,
                (tipo, nome, eng) =>
                {
                    // The callback gets type, name and engine. For "Sintesi", edit mode builds
                    // {"Leggi Testo", nome, eng, "Rapid"} and passes it with the row's previous
                    // options text to rimpiazzaComandoRapido before showing the new text; create
                    // mode adds the list to c.comandi and builds a new row.
                    if (tipo == "Sintesi")
                    {

                        if (modifica == true && comando != null)
                        {
                            TextView e = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                            comandoRapido = new string[] { "Leggi Testo", nome, eng, "Rapid" }.ToList();
                            ModificaContenutiActivity.c.rimpiazzaComandoRapido(comandoRapido, e.Text);
                            e.Text = nome;
                        }
                        else
                        {
                            List<string> lcmd = new List<string>();
                            lcmd.Add("Leggi Testo");
                            lcmd.Add(nome);
                            lcmd.Add(eng);
                            lcmd.Add("Rapid");
                            comandoRapido = lcmd.ToList();
                            ModificaContenutiActivity.c.comandi.Add(lcmd);

                            LayoutInflater mInflater = (LayoutInflater)this.GetSystemService(Context.LayoutInflaterService);
                            View a = mInflater.Inflate(Resource.Layout.CMDLayout, null);


                            LinearLayout l = (LinearLayout)a.FindViewById(Resource.Id.cmdline);
                            ImageView img = (ImageView)a.FindViewById(Resource.Id.cmdimage);
                            TextView txt = (TextView)a.FindViewById(Resource.Id.cmdname);
                            TextView opt = (TextView)a.FindViewById(Resource.Id.cmdoptions);

                            // Only the image width is set here; its height stays as inflated.
                            img.LayoutParameters.Width = line_comandiCont.LayoutParameters.Height / 2 - 2;

                            l.LayoutParameters.Height = line_comandiCont.LayoutParameters.Height / 2 - 2;
                            l.LayoutParameters.Width = (int)(line_comandiCont.LayoutParameters.Width * 0.95);


                            txt.LayoutParameters.Width = line_comandiCont.LayoutParameters.Width - line_comandiCont.LayoutParameters.Height / 2 - 4;
                            txt.Text = Comandi.GetTranslationFor(this, "Leggi Testo");

                            opt.LayoutParameters.Width = line_comandiCont.LayoutParameters.Width - line_comandiCont.LayoutParameters.Height / 2 - 4;
                            opt.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 100);
                            opt.Text = nome;

                            DialogUtils.InitializeHeadFont(txt, DialogUtils.dm.WidthPixels);
                            img.SetBackgroundResource(Resource.Drawable.Base);

                            a.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, line_comandiCont.LayoutParameters.Height / 2);//width, height

                            line_comandiCont.AddView(a);

                            btncomandi.Text = this.Resources.GetString(Resource.String.lblEdit);
                        }
                    }
                    else
                    {
                        // For recordings, edit mode stores a four-entry list with "Registrazione"
                        // at index 2 and renames the row; create mode stores a three-entry list
                        // with no engine entry.
                        if (modifica == true)
                        {
                            TextView e = (TextView)comando.FindViewById(Resource.Id.cmdoptions);
                            TextView n = (TextView)comando.FindViewById(Resource.Id.cmdname);
                            comandoRapido = new string[] { "Riproduci Suono", nome, "Registrazione", "Rapid"}.ToList();
                            ModificaContenutiActivity.c.rimpiazzaComandoRapido(comandoRapido, e.Text);
                            n.Text = "Riproduci Suono";
                            e.Text = nome;
                        }
                        else
                        {
                            List<string> l = new List<string>();
                            l.Add("Riproduci Suono");
                            l.Add(nome);
                            l.Add("Rapid");
                            comandoRapido = l.ToList();
                            ModificaContenutiActivity.c.comandi.Add(l);

                            LayoutInflater mInflater = (LayoutInflater)this.GetSystemService(Context.LayoutInflaterService);
                            View a = mInflater.Inflate(Resource.Layout.CMDLayout, null);

                            LinearLayout r = (LinearLayout)a.FindViewById(Resource.Id.cmdline);
                            ImageView img = (ImageView)a.FindViewById(Resource.Id.cmdimage);
                            TextView txt = (TextView)a.FindViewById(Resource.Id.cmdname);
                            TextView opt = (TextView)a.FindViewById(Resource.Id.cmdoptions);

                            // Recording rows size the image to a third of the container height
                            // less 2, with the labels taking the remaining width less 4.
                            img.LayoutParameters.Height = line_comandiCont.LayoutParameters.Height / 3 - 2;
                            img.LayoutParameters.Width = line_comandiCont.LayoutParameters.Height / 3 - 2;

                            r.LayoutParameters.Height = line_comandiCont.LayoutParameters.Height / 2 - 2;
                            r.LayoutParameters.Width = (int)(line_comandiCont.LayoutParameters.Width*0.95);


                            txt.LayoutParameters.Width = line_comandiCont.LayoutParameters.Width - line_comandiCont.LayoutParameters.Height / 3 - 4;
                            txt.Text = Comandi.GetTranslationFor(this, "Riproduci Suono");


                            opt.LayoutParameters.Width = line_comandiCont.LayoutParameters.Width - line_comandiCont.LayoutParameters.Height / 3 - 4;
                            opt.SetTextSize(ComplexUnitType.Px, DialogUtils.dm.WidthPixels / 100);
                            opt.Text = nome;

                            DialogUtils.InitializeHeadFont(txt, DialogUtils.dm.WidthPixels);
                            img.SetBackgroundResource(Resource.Drawable.Base);

                            // The row is the inner width less 8 px and a third of the container
                            // height.
                            ViewGroup.LayoutParams param = new ViewGroup.LayoutParams(r.LayoutParameters.Width-8, line_comandiCont.LayoutParameters.Height / 3);//width, height
                            a.LayoutParameters = param;

                            line_comandiCont.AddView(a);

                            btncomandi.Text = this.Resources.GetString(Resource.String.lblEdit);
                        }
                    }
                }).Show();
        }
    }
}
