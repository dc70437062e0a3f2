/*
 * Lets the user restyle the grid cell held in GrigliaUtils.cellaSelezionata: its text colour,
 * preview background colour, font size and font, shown in a live preview whose form depends on the
 * cell's TipoCella. OnCreate copies the cell's current values into the activity fields, sizes the
 * views as fractions of DialogUtils.dm, builds the preview and two scrolling pickers backed by
 * FontAdapter, then queues an initial selection on each picker. FontAdapter.performClick is how a
 * size or font choice reaches the shared fields, Fonts.currSel and the preview views; colour
 * choices come back through ColorPopup callbacks. Only the line_fatto handler writes the values
 * back to the cell, records a history entry and returns the cell type as the activity result.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.OS;
using System.Collections.Generic;
using Base;
using DraveBex;
using Android.Views;
using Android.Graphics;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Locked to landscape (sensor-rotated), so the width-based sizing in OnCreate always works
    /// against the longer screen side.
    /// </summary>
    [Activity(Label = "Dialogo",ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
    public class BancoActivity : Activity
    {
        /// <summary>
        /// Scroll strip holding the two symbol previews; it is created only in TipoCella.Simbolo
        /// mode, and FontAdapter re-attaches it to line_anteprima after each size or font change.
        /// </summary>
        private HorizontalScrollView hs;
        private LinearLayout hsl;
        /// <summary>
        /// primo and secondo are set only in Simbolo mode, so the checks that both are non-null
        /// elsewhere act as the test for that mode before their text views are touched.
        /// </summary>
        private Simbolo primo;
        private Simbolo secondo;
        /// <summary>
        /// Colour swatches: coloreAttuale shows and opens the picker for textColor, coloreAttuales
        /// does the same for backColor.
        /// </summary>
        private LinearLayout coloreAttuale;
        private LinearLayout coloreAttuales;
        /// <summary>
        /// Outer preview frame whose background colour marks the mode; line_anteprima sits inside
        /// it and carries backColor.
        /// </summary>
        private LinearLayout linemyframe;
        private LinearLayout line_anteprima;
        private EditText anteprima;
        /// <summary>
        /// Font and size pickers; they are created in code, and FontAdapter reaches them through
        /// its parent reference to scroll the chosen row into place.
        /// </summary>
        private DialogListView fontlist;
        private DialogListView sizelist;
        private ImageView imgSimbol;
        private ImageView imgSimbols;

        /// <summary>
        /// Current font size in list units; FontAdapter.performClick keeps it between 1 and 70, and
        /// preview sizes are this value times DialogUtils.rapportoDimensioni in pixels.
        /// </summary>
        public int sizeOfText = 5;
        public String nameOfFont = "Default";
        /// <summary>
        /// Set on the first touch of each list and never cleared, so scroll-idle events only turn
        /// into a selection after the user has handled that list, not after the scrolls started in
        /// code at startup.
        /// </summary>
        private bool ChangeSizeByTouch = false;
        private bool ChangeFontByTouch = false;

        public Color textColor=Color.Black; 
        public Color backColor = Color.White;
        /// <summary>
        /// Overwritten from the selected cell in OnCreate; it picks the preview layout and is
        /// returned as the "result" extra.
        /// </summary>
        TipoCella tipoBanco = TipoCella.Libera;

        //InterceptaBack==========
        public override bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {

            // Back does not leave the activity at once: it asks for confirmation, and only an Ok
            // answer calls DActivityManager.close(). Returning false for Back and true for every
            // other key skips the base handling.
            if (keyCode == Keycode.Back)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle),
                                                Resources.GetString(Resource.String.alertMsgExit),
                                                true, (res) => { if (res == Result.Ok) { DActivityManager.close(); } }, this);
                return false;
            }
            else { return true; }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The selected cell must already be set before this activity starts; its type and
            // style are read here and below without any null check.
            tipoBanco = GrigliaUtils.cellaSelezionata.tipo;
            // Fonts has to be initialised before the font list and the getFontByName lookups below
            // use fontNames.
            Fonts.initializefonts(this);
            SetContentView(Resource.Layout.BancoLayout);
            DialogUtils.HideSystemUI(Window);
            Window.SetSoftInputMode(SoftInput.StateHidden);

            //Titolo
            RelativeLayout Head = FindViewById<RelativeLayout>(Resource.Id.head);
            LinearLayout Body = FindViewById<LinearLayout>(Resource.Id.line_body);
            LinearLayout linee_logo = FindViewById<LinearLayout>(Resource.Id.line_logo);
            LinearLayout line_fatto = FindViewById<LinearLayout>(Resource.Id.line_fatto);
            LinearLayout line_indietro = FindViewById<LinearLayout>(Resource.Id.line_indietro);
            LinearLayout line_chiudi = FindViewById<LinearLayout>(Resource.Id.line_chiudi);
            TextView lblfatto = FindViewById<TextView>(Resource.Id.lblfatto);
            TextView lblindietro = FindViewById<TextView>(Resource.Id.lblindietro);
            TextView lblchiudi = FindViewById<TextView>(Resource.Id.lblchiudi);
            ImageView imgfatto = FindViewById<ImageView>(Resource.Id.imgfatto);
            ImageView imgindietro = FindViewById<ImageView>(Resource.Id.imgindietro);
            ImageView imgchiudi = FindViewById<ImageView>(Resource.Id.imgchiudi);

            // The header takes 12% and the body 88% of the screen height; later sizes are
            // fractions of these, e.g. on a 1080-pixel-high screen the head is 129 pixels and the
            // icons inside it are half that, 64.
            Head.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            Head.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);
            Body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
            Body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            imgfatto.LayoutParameters.Height=(int)(Head.LayoutParameters.Height*0.5);
            imgindietro.LayoutParameters.Height = (int)(Head.LayoutParameters.Height * 0.5);
            imgchiudi.LayoutParameters.Height = (int)(Head.LayoutParameters.Height * 0.5);
            // Each of the three header buttons gets one sixteenth (6.25%) of the screen width.
            line_fatto.LayoutParameters.Width=(int)(DialogUtils.dm.WidthPixels*0.0625);
            line_indietro.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_chiudi.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.0625);
            line_fatto.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_indietro.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            line_chiudi.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            linee_logo.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);
            LinearLayout lbl = FindViewById<LinearLayout>(Resource.Id.line_lblanteprima);
            lbl.LayoutParameters.Height=(int)(Body.LayoutParameters.Height*0.1);
            linemyframe = FindViewById<LinearLayout>(Resource.Id.line_anteprima);
            TextView lblAnteprima = FindViewById<TextView>(Resource.Id.lblanteprima);
            DialogUtils.InitializeHeadFont(lblAnteprima, DialogUtils.dm.WidthPixels);
            anteprima = FindViewById<EditText>(Resource.Id.anteprima);
            // The activity fields start from the cell's stored style, so opening and confirming
            // without changes writes the same values back.
            textColor = GrigliaUtils.cellaSelezionata.textColor;
            backColor = GrigliaUtils.cellaSelezionata.coloreSfondoBanco;
            sizeOfText = (int)GrigliaUtils.cellaSelezionata.Xml_sizeFont;
            nameOfFont = GrigliaUtils.cellaSelezionata.Xml_tipoFont;

            LinearLayout buttons = FindViewById<LinearLayout>(Resource.Id.line_buttons);
            LinearLayout lineColor = FindViewById <LinearLayout>(Resource.Id.line_color);
            lineColor.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.41);
            lineColor.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.44);
            coloreAttuale = FindViewById<LinearLayout>(Resource.Id.line_cattuale);
            coloreAttuale.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.1);
            // The swatch is made square by copying its width, 10% of the screen width, into its
            // height.
            coloreAttuale.LayoutParameters.Height = coloreAttuale.LayoutParameters.Width;
            TextView lblCol=FindViewById<TextView>(Resource.Id.lblC);
            TextView lblCola = FindViewById<TextView>(Resource.Id.lblCA);
            DialogUtils.InitializeHeadFont(lblCol, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblCola, DialogUtils.dm.WidthPixels);
            coloreAttuales = FindViewById<LinearLayout>(Resource.Id.line_cattuales);
            coloreAttuales.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.1);
            // Both swatches are 10% of the screen width wide, so copying coloreAttuale's width
            // gives coloreAttuales the same square size.
            coloreAttuales.LayoutParameters.Height = coloreAttuale.LayoutParameters.Width;
            TextView lblcas = FindViewById<TextView>(Resource.Id.lblCAS);
            DialogUtils.InitializeHeadFont(lblcas, DialogUtils.dm.WidthPixels);
            lblCol.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH*0.5);
            lblCol.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblCol, lineColor);

            fontlist = new DialogListView(this);
            fontlist.LayoutParameters.Width=(int)(DialogUtils.dm.WidthPixels*0.26);
            fontlist.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.32);
            LinearLayout fonts = FindViewById<LinearLayout>(Resource.Id.line_fontlist);
            fonts.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.41);
            fonts.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.30);
            fonts.AddView(fontlist); 
            TextView lblFONTS = FindViewById<TextView>(Resource.Id.lblF);
            DialogUtils.InitializeHeadFont(lblFONTS, DialogUtils.dm.WidthPixels);
            lblFONTS.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblFONTS.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblFONTS, fonts);
            // Two blank entries at each end let the first and last fonts scroll into the middle of
            // the five visible rows, where the selection is read; FontAdapter relies on this
            // offset of 2.
            List<string> LF = new List<string>();
            LF.Add("");
            LF.Add("");
            foreach (String f in Fonts.fontNames) LF.Add(f);
            LF.Add("");
            LF.Add("");
            // Row height is a fifth of the list height, so exactly five rows are visible and row 2
            // of the visible ones lies at the list's vertical centre; e.g. a list 320 pixels high
            // gets 64-pixel rows.
            FontAdapter FO = new FontAdapter(this, Resource.Layout.RowTemplate, LF.ToArray(), this, true, fontlist.LayoutParameters.Height / 5);
            fontlist.Adapter = FO;
            // Sizes 1 to 70 with the same two-blank padding at each end: 74 entries, so size n
            // sits at position n + 1.
            String[] lista = new string[] { "","","1","2","3","4","5","6","7","8","9","10","11","12","13","14","15","16","17","18","19","20","21","22","23","24","25","26","27","28","29","30","31","32","33","34","35","36","37","38","39","40","41","42","43","44","45","46","47","48","49","50","51","52","53","54","55","56","57","58","59","60","61","62","63","64","65","66","67","68","69","70","","" };
            LinearLayout sizes = FindViewById<LinearLayout>(Resource.Id.line_sizelist);
            sizes.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels*0.41);
            sizes.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.2);
            TextView lblSIZES = FindViewById<TextView>(Resource.Id.lblS);
            DialogUtils.InitializeHeadFont(lblSIZES, DialogUtils.dm.WidthPixels);
            sizelist = new DialogListView(this);
            sizelist.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.16);
            sizelist.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.32);
            lblSIZES.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblSIZES.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.6);
            DialogUtils.initializeLabel(lblSIZES, sizes);
            sizes.AddView(sizelist);
            // false marks this adapter as the size picker, so its performClick sets sizeOfText
            // instead of a font.
            FontAdapter sizeAdp = new FontAdapter(this, Resource.Layout.RowTemplate, lista, this, false, sizelist.LayoutParameters.Height / 5);
            sizelist.Adapter = sizeAdp;

            linemyframe = FindViewById<LinearLayout>(Resource.Id.line_anteprima);
            linemyframe.LayoutParameters.Height = (int)(Body.LayoutParameters.Height * 0.4);
            linemyframe.LayoutParameters.Width = (int)(Body.LayoutParameters.Width * 0.95);
            linemyframe.SetBackgroundColor(Color.DarkBlue);
            line_anteprima = FindViewById<LinearLayout>(Resource.Id.line_anteprimadue);
            // The inner preview is 8 pixels smaller than the frame in each direction, so the
            // frame's mode colour shows around it.
            line_anteprima.LayoutParameters.Height=linemyframe.LayoutParameters.Height-8;
            line_anteprima.LayoutParameters.Width = linemyframe.LayoutParameters.Width-8;            
            line_anteprima.SetBackgroundColor(backColor);

            buttons.LayoutParameters.Height = (int)(Body.LayoutParameters.Height * 0.5);
            buttons.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblchiudi,DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblfatto, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblindietro, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblAnteprima, (int)(DialogUtils.dm.WidthPixels*1.3));
            SymbolEditText txtSimbol = new SymbolEditText(this);
            SymbolEditText txtSimbols = new SymbolEditText(this);
            imgSimbol = new ImageView(this);
            imgSimbols = new ImageView(this);
            // The preview is built by cell type: Simbolo gets two image-over-text columns in a
            // scroll strip, Fonte gets fixed read-only sample text, and any other type uses the
            // anteprima text box as laid out.
            switch (tipoBanco)
            {
                case TipoCella.Simbolo:
                    line_anteprima.RemoveAllViews();
                    line_anteprima.SetHorizontalGravity(GravityFlags.Left);
                    line_anteprima.SetVerticalGravity(GravityFlags.Center);
                    hs = new HorizontalScrollView(this);
                    hsl = new LinearLayout(this);
                    primo = new Simbolo();
                    LinearLayout w = new LinearLayout(this);
                    hs.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, line_anteprima.LayoutParameters.Height);
                    hs.HorizontalScrollBarEnabled = false;
                    hsl.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, line_anteprima.LayoutParameters.Height);
                    hsl.Orientation = Orientation.Horizontal;
                    w.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
                    w.Orientation = Orientation.Vertical;
                    w.SetHorizontalGravity(GravityFlags.Center);
                    int h = 0, wi = 0;
                    // The image height leaves room for one line of text below it: h = strip height
                    // − sizeOfText × rapportoDimensioni − 4. With a 300-pixel strip, size 20 and a
                    // ratio of 2 that gives 256, and a 512×256 bitmap is then shown 512 pixels
                    // wide to keep its aspect.
                    using (Bitmap originalImage = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.CiaoA))
                    {
                        imgSimbol.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, line_anteprima.LayoutParameters.Height);
                            // If setting the bitmap throws, a garbage collection is forced and the
                            // call tried once more; a second failure is ignored and the preview
                            // goes on without the image.
                            try { imgSimbol.SetImageBitmap(originalImage); }
                            catch { GC.Collect(); try { imgSimbol.SetImageBitmap(originalImage); } catch { } }
                        imgSimbol.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, line_anteprima.LayoutParameters.Height - (sizeOfText*2+4));
                        if (originalImage != null)
                        {
                            h=hs.LayoutParameters.Height-(int)(sizeOfText*DialogUtils.rapportoDimensioni) -4;
                            wi=0;
                            // The width is only computed for a non-zero bitmap height, which
                            // avoids a division by zero; otherwise it stays 0.
                            if (originalImage.Height!=0)wi = h*originalImage.Width/originalImage.Height;
                            imgSimbol.LayoutParameters = new LinearLayout.LayoutParams(wi,h);
                        }
                        else { 
                            h=hsl.LayoutParameters.Height- (int)(sizeOfText * DialogUtils.rapportoDimensioni) - 4;
                            wi = 0;
                            imgSimbol.LayoutParameters = new LinearLayout.LayoutParams(wi,h); }
                    }
                    txtSimbol.Text = Resources.GetString(Resource.String.vHello);
                    txtSimbol.SetBackgroundColor(Color.Transparent);
                    txtSimbol.SetPadding(0, 0, 0, 0);
                    txtSimbol.SetTextSize(ComplexUnitType.Px, sizeOfText * DialogUtils.rapportoDimensioni);
                    txtSimbol.Typeface = Fonts.getFontByName(nameOfFont);
                    Color c = this.textColor;
                    txtSimbol.SetTextColor(c);
                    txtSimbol.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    txtSimbol.SetBackgroundColor(Color.White);
                    w.AddView(imgSimbol);
                    w.AddView(txtSimbol);
                    primo.iv = imgSimbol;
                    primo.testo = txtSimbol;
                    primo.lines = w;
                    hsl.AddView(primo.lines);
                    secondo = new Simbolo();
                    LinearLayout w2 = new LinearLayout(this);
                    
                    w2.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
                    w2.Orientation = Orientation.Vertical;
                    w2.SetHorizontalGravity(GravityFlags.Center);
                    // The second image takes a copy of the first image's final layout parameters,
                    // so both columns are the same size.
                    imgSimbols.LayoutParameters = new LinearLayout.LayoutParams(imgSimbol.LayoutParameters);
                    txtSimbols.Text = Resources.GetString(Resource.String.vHowAreU);
                    txtSimbol.SetBackgroundColor(Color.Transparent);
                    txtSimbols.SetPadding(0, 0, 0, 0);
                    txtSimbols.SetTextSize(ComplexUnitType.Px, sizeOfText * DialogUtils.rapportoDimensioni);
                    txtSimbols.Typeface = Fonts.getFontByName(nameOfFont);
                    txtSimbols.SetTextColor(c);
                    txtSimbols.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    txtSimbols.SetBackgroundColor(Color.Transparent);
                    w2.AddView(imgSimbols);
                    w2.AddView(txtSimbols);
                    secondo.iv = imgSimbols;
                    secondo.testo = txtSimbols;
                    secondo.lines = w2;
                    

                    hsl.AddView(secondo.lines);                 
                    hs.AddView(hsl);
                    line_anteprima.AddView(hs);
                    // Goldenrod frames the symbol preview, ForestGreen the Fonte preview; other
                    // types keep DarkBlue.
                    linemyframe.SetBackgroundColor(Color.Goldenrod);
                    tipoBanco = TipoCella.Simbolo;

                    // After each text layout pass the image height is cut to what the strip has
                    // left over, so the image and the text together fill the strip height.
                    txtSimbol.LayoutChange += (a,b) => { imgSimbol.LayoutParameters.Height = hsl.LayoutParameters.Height - txtSimbol.Height; };
                    txtSimbols.LayoutChange+= (a, b) => { imgSimbols.LayoutParameters.Height = hsl.LayoutParameters.Height - txtSimbol.Height; };
                    break;
                case TipoCella.Fonte:
                    line_anteprima.RemoveAllViews();
                    if (hs != null) { hsl.RemoveAllViews();hs.RemoveAllViews(); }
                    line_anteprima.SetGravity(GravityFlags.Left);
                    anteprima.Gravity = GravityFlags.Start;
                    line_anteprima.AddView(anteprima);
                    linemyframe.SetBackgroundColor(Color.ForestGreen);
                    // Fonte cells preview a fixed sample that cannot be edited; only its typeface
                    // and size follow the pickers.
                    anteprima.Text = "2 + 2 = 4";
                    anteprima.Enabled=false;
                    tipoBanco = TipoCella.Fonte;
                    break;
                default:
                    // Other cell types apply the stored size and colour straight to the anteprima
                    // box and put the cursor before its last character.
                    anteprima.SetTextSize(ComplexUnitType.Px, sizeOfText * DialogUtils.rapportoDimensioni);
                    anteprima.SetTextColor(textColor);
                    anteprima.SetSelection(anteprima.Text.Length - 1);
                    break;
            }
            coloreAttuale.SetBackgroundColor(textColor);
            coloreAttuales.SetBackgroundColor(backColor);
            coloreAttuale.Click += delegate (object a, EventArgs b)
            {

                // The picker opens on the current text colour; its callback updates the field, the
                // swatch and each preview text that exists, and the new colour reaches the cell
                // only when line_fatto is pressed.
                new ColorPopup(this, this.textColor, (c) =>
                {
                    this.textColor = c;
                    coloreAttuale.SetBackgroundColor(textColor);
                    if (primo != null && secondo != null)
                    {
                        primo.testo.SetTextColor(this.textColor);
                        secondo.testo.SetTextColor(textColor);
                    }
                    anteprima.SetTextColor(this.textColor);
                }, true).Show();
            };
            coloreAttuales.Click += delegate (object a, EventArgs b)
            {

                // Background choices colour the inner preview and the swatch; the frame keeps its
                // mode colour.
                new ColorPopup(this, this.backColor, (c) =>
                {
                    this.backColor = c;
                    line_anteprima.SetBackgroundColor(backColor);
                    coloreAttuales.SetBackgroundColor(backColor);
                }, true).Show();
            };
            // Posting defers the first selection until the list has been added to the view
            // hierarchy, so the scroll calls in performClick run on a list that is attached. Size
            // n is selected at position n + 1; the font index is shifted past the two leading
            // blanks.
            fontlist.Post(() =>
            {
                sizeAdp.performClick(2 + (sizeOfText - 1));
                FO.performClick(2 + Fonts.getPositionByName(nameOfFont));
                // The touch and scroll listeners are hooked only after the initial selections
                // above, so those first programmatic scrolls are not read back as user choices.
                SetPerformClickAfterScroll(sizelist, fontlist);
            });
            #region button
            // The three steps each have their own try, so a failure is logged through
            // DialogUtils.SaveError and the next step still runs; Finish is attempted even if
            // recording or saving failed.
            line_fatto.Click += delegate
            {
                try
                {
                    // The history entry is built from the cell before the assignments below change
                    // its font, colours and size.
                    List<Cell> listaCelle = new List<Cell>();
                    listaCelle.Add(GrigliaUtils.cellaSelezionata.toSerializable());
                    OperationController.AddOperationOnHistory(OperationType.ChangeCellType, listaCelle);
                }
                catch(Exception ex) { DialogUtils.SaveError("GoToTesto (Mod Contenuti)", ex.Message + "\n" + ex.Data); }
                try
                {
                    Toast.MakeText(this, Resource.String.tMsgBenchSaved, ToastLength.Short).Show();
                    // The font comes from Fonts.currSel, which the font performClick sets, rather
                    // than from nameOfFont.
                    GrigliaUtils.cellaSelezionata.Xml_tipoFont = Fonts.currSel;
                    GrigliaUtils.cellaSelezionata.textColor = textColor;
                    GrigliaUtils.cellaSelezionata.Xml_sizeFont = this.sizeOfText;
                    GrigliaUtils.cellaSelezionata.coloreSfondoBanco = backColor;
                    Intent i = new Intent();
                    // The caller gets back the cell type as it was on entry, as an int under
                    // "result".
                    i.PutExtra("result", (int)tipoBanco);
                    SetResult(Result.Ok, i);
                }
                catch (Exception ex) { DialogUtils.SaveError("GoToTesto (Mod Contenuti)", ex.Message + "\n" + ex.Data); }
                try
                {
                    Finish();
                }
                catch (Exception ex) { DialogUtils.SaveError("GoToTesto (Mod Contenuti)", ex.Message + "\n" + ex.Data); }
                
            };
            // line_indietro and line_chiudi close without SetResult or writing the cell, so the
            // chosen style is not stored.
            line_indietro.Click += delegate
            {
                Finish();
            };
            line_chiudi.Click += delegate
            {
                Finish();
            };

            #endregion;

        }

        /// <summary>
        /// Turns a finished user scroll into a selection: when a touched list goes idle, the row
        /// under its vertical centre is passed to performClick. With 64-pixel rows in a 320-pixel
        /// list, y = 160 hits the third visible row, which performClick then scrolls to exactly.
        /// </summary>
        private void SetPerformClickAfterScroll(ListView sizelist, ListView fontlist)
        {
            sizelist.Touch += (sender, e) => {
                // The event is passed on to the list itself so it keeps scrolling normally while
                // the flag is set.
                sizelist.OnTouchEvent(e.Event);
                ChangeSizeByTouch = true;
            };
            fontlist.Touch += (sender, e) => {
                fontlist.OnTouchEvent(e.Event);
                ChangeFontByTouch = true;
            };
            sizelist.ScrollStateChanged += (sender, e) =>{
                if (ChangeSizeByTouch)
                {
                    if (e.ScrollState == ScrollState.Idle)
                    {
                        RunOnUiThread(() =>
                        {
                            sizelist.Invalidate();
                            ((FontAdapter)sizelist.Adapter).performClick(sizelist.PointToPosition(0, sizelist.LayoutParameters.Height / 2)); 
                            if (tipoBanco == TipoCella.Simbolo)
                            {
                                // In Simbolo mode both images are resized to the height left above
                                // the text at the new size, floored at 0 so a very large font
                                // never gives a negative height; e.g. 300 − (40 + 4) = 256.
                                if (line_anteprima.LayoutParameters.Height - ((int)(sizeOfText * DialogUtils.rapportoDimensioni) + 4) > 0) imgSimbol.LayoutParameters.Height = line_anteprima.LayoutParameters.Height - ((int)(sizeOfText * DialogUtils.rapportoDimensioni) + 4);
                                else imgSimbol.LayoutParameters.Height = 0;
                                imgSimbol.Invalidate();

                                if (line_anteprima.LayoutParameters.Height - ((int)(sizeOfText * DialogUtils.rapportoDimensioni) + 4) > 0) imgSimbols.LayoutParameters.Height = line_anteprima.LayoutParameters.Height - ((int)(sizeOfText * DialogUtils.rapportoDimensioni) + 4);
                                else imgSimbols.LayoutParameters.Height = 0;
                                imgSimbols.Invalidate();
                            }
                        });
                    }
                }
            };
            fontlist.ScrollStateChanged += (sender, e) =>{
                if (ChangeFontByTouch)
                {
                    if (e.ScrollState == ScrollState.Idle)
                    {
                        RunOnUiThread(() =>
                        {
                            fontlist.Invalidate();
                            ((FontAdapter)fontlist.Adapter).performClick(fontlist.PointToPosition(0, fontlist.LayoutParameters.Height / 2));
                        });
                    }
                }
            };
        }


        /// <summary>
        /// Adapter shared by the two pickers: it draws the padded strings as fixed-height rows, and
        /// its performClick applies a chosen position to the parent activity and scrolls that row
        /// to the centre.
        /// </summary>
        private class FontAdapter : ArrayAdapter<String>
        {
            LayoutInflater mInflater;
            String[] mstrings;
            BancoActivity mparent;
            int mViewResourceId;
            /// <summary>
            /// true for the font list, false for the size list; it selects which branch of
            /// performClick runs.
            /// </summary>
            bool fontOrSize;
            /// <summary>
            /// Row height in pixels, a fifth of the list height, so five rows fill the list.
            /// </summary>
            int dimensione;
            /// <summary>
            /// Position of the last applied selection, in padded list indices.
            /// </summary>
            public int sel = 0;
            public FontAdapter(Context ctx, int viewResourceId, String[] strings, BancoActivity parent, bool font, int dim) :
                    base(ctx, viewResourceId, strings)
            {
                mInflater = (LayoutInflater)ctx.GetSystemService("layout_inflater");
                mViewResourceId = viewResourceId;
                mstrings = strings;
                mparent = parent;
                fontOrSize = font;
                dimensione = dim;
            }

            public int GetCount()
            {
                return mstrings.Length;
            }

            public string GetItem(int position)
            {
                return mstrings[position];
            }


            public void performClick(int position)
            {
                // Clamps to the last real entry, Count − 3, and below to the first, 2, so the
                // blank padding can never be chosen; for the 74-entry size list any position above
                // 71 becomes 71, i.e. size 70.
                if (position > mstrings.Count()-3) position -= position - (mstrings.Count()-3);
                if (position < 2) position = 2;
                sel = position;
                if (fontOrSize)
                {
                    // Position − 2 turns the padded index back into an index into Fonts.fontNames;
                    // the preview text boxes get the same font by name.
                    Fonts.currSel = Fonts.fontNames[position-2];
                    mparent.anteprima.Typeface = Fonts.getFontByName(Fonts.currSel);
                    if (mparent.primo != null && mparent.secondo != null)
                    {
                        mparent.primo.testo.Typeface = Fonts.getFontByName(mstrings[position]);
                        mparent.secondo.testo.Typeface = Fonts.getFontByName(mstrings[position]);
                        // Removing and re-adding the scroll strip makes the symbol preview lay out
                        // again with the new typeface.
                        mparent.line_anteprima.RemoveAllViews();
                        mparent.line_anteprima.AddView(mparent.hs);
                    }
                    // Scrolling position − 2 to the top leaves the chosen row in the middle of the
                    // five visible rows, where the scroll-idle handler reads it.
                    mparent.fontlist.SmoothScrollToPositionFromTop(position-2, 0);
                }
                else
                {

                    // Padded position to size: position 2 gives 1, position 71 gives 70.
                    mparent.sizeOfText = (int)position+1-2;
                    mparent.anteprima.SetTextSize(ComplexUnitType.Px, mparent.sizeOfText * DialogUtils.rapportoDimensioni);
                    if (mparent.primo != null && mparent.secondo != null)
                    {
                        mparent.primo.testo.SetTextSize(ComplexUnitType.Px, mparent.sizeOfText * DialogUtils.rapportoDimensioni);
                        mparent.secondo.testo.SetTextSize(ComplexUnitType.Px, mparent.sizeOfText * DialogUtils.rapportoDimensioni);
                        mparent.line_anteprima.RemoveAllViews();
                        mparent.line_anteprima.AddView(mparent.hs);
                    }
                    mparent.sizelist.SmoothScrollToPositionFromTop(position-2, 0);
                }
                // Redraws the rows after the selection has changed.
                this.NotifyDataSetChanged();
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // A new row is inflated on every call and convertView is not reused; positions
                // outside the array get the bare inflated row.
                convertView = mInflater.Inflate(mViewResourceId, null);
                if (position < 0 || position > mstrings.Length - 1)
                {
                    return convertView;
                }
                LinearLayout ConVie = (LinearLayout)convertView.FindViewById(Resource.Id.cmdline);
                TextView cString = (TextView)convertView.FindViewById(Resource.Id.fontname);

                // Fixing each row's height to dimensione keeps the five-rows-per-list spacing that
                // the centre-row lookup relies on.
                cString.LayoutParameters.Height = dimensione;

                cString.Text = mstrings[position];
                DialogUtils.InitializeHeadFont(cString, DialogUtils.dm.WidthPixels);


                return convertView;
            }
        }
    }

}
