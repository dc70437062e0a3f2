/*
 * Shows a dialog for choosing and editing the shape style of the selected grid cell or cells. Show
 * inflates the layout, sizes every part from the screen metrics, and builds one preview cell per
 * built-in shape, plus at most one extra preview for a shape loaded from storage. Closures over
 * locals in Show share state: CategoriaAttuale (the index of the highlighted preview), modificato
 * (whether anything changed), and nomeStile and id (the stored style the edit is linked to).
 * Moving between previews, recolouring and changing border or effect all write into the previews'
 * styles. Confirm copies the highlighted preview's style onto the grid cells and records the old
 * styles for undo, and save writes it to storage under a name.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Base;
using DraveBex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Android.Views.View;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Popup that edits the shape, colours, border and fill effect of cells. The parent used
    /// throughout is not declared here, so it comes from ActivityPopup and serves as both the
    /// activity and the context for every view built below.
    /// </summary>
    public class EditShapePopup : ActivityPopup
    {
        /// <summary>
        /// Holds no state of its own; each Show call builds a new dialog with new previews and
        /// handlers.
        /// </summary>
        public EditShapePopup(Activity ctx) : base(ctx)
        {
                 
        }

        /// <summary>
        /// Does everything in one pass: reads the selection, builds and sizes the views, creates
        /// the previews, attaches handlers, and then loads the current style's values into the
        /// controls. The handlers are closures over locals of this call, so each opened dialog has
        /// its own separate state.
        /// </summary>
        public override void Show()
        {
            LayoutInflater inflater = LayoutInflater.From(parent);
            View view = inflater.Inflate(Resource.Layout.StiliTemplate, null);
            // This category index is used directly as an index into FormeCelle, anteprimeCelle and
            // the label ids. It must therefore be between 0 and 7 when the dialog opens, because
            // only the eight built-in previews exist at that point.
            int CategoriaAttuale = GrigliaUtils.cellaSelezionata.stile.GetCategoryIdentifier();
            AlertDialog popup = new AlertDialog.Builder(parent).Create();
            popup.Show();
            bool modificato = false;
            String nomeStile = "";
            int id = -1;
            // With several cells selected in style mode, the edit is never linked to a stored
            // style (id stays -1). Otherwise the edit starts from the selected cell's
            // stilePredefinito, where -1 again means no stored style.
            if (GrigliaUtils.state == ModalitàCreaGriglia.MOD_STYLE && GrigliaUtils.celleSelezionate.Count > 1) id = -1;
            else id = GrigliaUtils.cellaSelezionata.stilePredefinito;
            if (id != -1)
            {
                // If the id resolves to a stored style, the selected cell's style is replaced by
                // that stored style before anything is read from it. Its name becomes the name
                // that a later overwrite prompt and save will show.
                if (DialogUtils.getStileById(id) != null)
                {
                    GrigliaUtils.cellaSelezionata.stile = DialogUtils.getStileById(id);
                    nomeStile = DialogUtils.getStileById(id).name;
                }
            }
            Window window = popup.Window;
            window.SetContentView(view);
            Button btnclose = window.FindViewById<Button>(Resource.Id.btnclose);
            LinearLayout prefs = window.FindViewById<LinearLayout>(Resource.Id.line_principale);
            HorizontalScrollView forme = window.FindViewById<HorizontalScrollView>(Resource.Id.listForme);
            LinearLayout anteprime = window.FindViewById<LinearLayout>(Resource.Id.line_anteprime);
            LinearLayout sceltaTipol = window.FindViewById<LinearLayout>(Resource.Id.line_sceltaTipo);
            TextView lblTipo = window.FindViewById<TextView>(Resource.Id.lblTipo);
            SeekBar sceltaTipo = window.FindViewById<SeekBar>(Resource.Id.sceltaTipo);
            LinearLayout nomiCont = window.FindViewById<LinearLayout>(Resource.Id.line_nomi);
            HorizontalScrollView hs = window.FindViewById<HorizontalScrollView>(Resource.Id.listCategorie);
            Button back = window.FindViewById<Button>(Resource.Id.btnback);
            Button foward = window.FindViewById<Button>(Resource.Id.btnfw);
            LinearLayout nomi = window.FindViewById<LinearLayout>(Resource.Id.nomi);
            LinearLayout line2 = window.FindViewById<LinearLayout>(Resource.Id.lineOpzioni);
            Button carica = window.FindViewById<Button>(Resource.Id.btnCarica);
            Button salva = window.FindViewById<Button>(Resource.Id.btnSalva);
            Button ok = window.FindViewById<Button>(Resource.Id.btnConferma);
            // The close button is a square 3% of the screen width. For example, a 1280-pixel-wide
            // screen gives (int)(1280 * 0.03) = 38 pixels per side.
            btnclose.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.03);
            btnclose.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.03);

            // The top band takes 29% of the screen height and 70% of the width, so a 1280x800
            // screen gives 232x896. Most sizes below are fractions of this band.
            prefs.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.29);
            prefs.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.7);

            // The name strip gets 80% of the band width minus 5 pixels: 896 * 0.8 - 5 = 711.8,
            // which truncates to 711. The label scroller inside it gets 80% of that, 568 pixels,
            // and each label later gets this full width.
            nomiCont.LayoutParameters.Width = (int)(prefs.LayoutParameters.Width * 0.8) - 5;
            nomiCont.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.1);
            hs.LayoutParameters.Height = nomiCont.LayoutParameters.Height;
            hs.LayoutParameters.Width = (int)(nomiCont.LayoutParameters.Width * 0.8);
            nomi.LayoutParameters.Width = hs.LayoutParameters.Width;
            nomi.LayoutParameters.Height = hs.LayoutParameters.Height;
            // The back and forward buttons are squares 7.5% of the name strip width, for example
            // (int)(711 * 0.075) = 53 pixels.
            back.LayoutParameters.Width = (int)(nomiCont.LayoutParameters.Width * 0.075);
            back.LayoutParameters.Height = (int)(nomiCont.LayoutParameters.Width * 0.075);
            foward.LayoutParameters.Width = (int)(nomiCont.LayoutParameters.Width * 0.075);
            foward.LayoutParameters.Height = (int)(nomiCont.LayoutParameters.Width * 0.075);
            LinearLayout line_estendi = window.FindViewById<LinearLayout>(Resource.Id.line_estendi);
            TextView lblestendi = window.FindViewById<TextView>(Resource.Id.lblEstendi);
            CheckBox estendi = window.FindViewById<CheckBox>(Resource.Id.estendi);
            // The stretch checkbox gets whatever band width the name strip leaves, for example 896
            // - 711 = 185 pixels.
            line_estendi.LayoutParameters.Width = prefs.LayoutParameters.Width - nomiCont.LayoutParameters.Width;
            // Posted so that it runs after the checkbox has a measured width. If the checkbox is
            // wider than its container, it is scaled down evenly on both axes by the ratio of the
            // widths, for example 185 / 240 ≈ 0.77 for a 240-pixel checkbox.
            estendi.Post(() =>
              {
                  if (estendi.Width > line_estendi.Width)
                  {
                      estendi.ScaleX = (float)line_estendi.Width / estendi.Width;
                      estendi.ScaleY = (float)line_estendi.Width / estendi.Width;
                  }
              });
            DialogUtils.InitializeHeadFont(lblestendi, DialogUtils.dm.WidthPixels);
            // The shape scroller takes 90% of the band height and 85% of its width. The column
            // holding the type slider gets the remaining 15%.
            forme.LayoutParameters.Height = (int)(prefs.LayoutParameters.Height * 0.9);
            forme.LayoutParameters.Width = (int)(prefs.LayoutParameters.Width * 0.85);
            sceltaTipol.LayoutParameters.Width = prefs.LayoutParameters.Width - forme.LayoutParameters.Width;
            anteprime.LayoutParameters.Height = (int)(prefs.LayoutParameters.Height * 0.9);
            DialogUtils.InitializeHeadFont(lblTipo, DialogUtils.dm.WidthPixels);
            // The options band below is 38% of the screen height and shares the top band's width.
            // The border column and the background column take 23% and 45% of that width.
            line2.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.38);
            line2.LayoutParameters.Width = prefs.LayoutParameters.Width;

            LinearLayout line_colorBord = window.FindViewById<LinearLayout>(Resource.Id.line_colorBordo);
            line_colorBord.LayoutParameters.Height = (int)(line2.LayoutParameters.Height * 0.97);
            line_colorBord.LayoutParameters.Width = (int)(line2.LayoutParameters.Width * 0.23);
            LinearLayout coloreAttualeBordo = window.FindViewById<LinearLayout>(Resource.Id.line_cattualebordo);
            // The colour swatches are squares whose side is 40% of the border column's height. The
            // two background swatches also use the border column's height, so all three swatches
            // are the same size.
            coloreAttualeBordo.LayoutParameters.Width = (int)(line_colorBord.LayoutParameters.Height * 0.4);
            coloreAttualeBordo.LayoutParameters.Height = coloreAttualeBordo.LayoutParameters.Width;
            SeekBar spessoreBordo = window.FindViewById<SeekBar>(Resource.Id.dimBordi);
            TextView txtBordo = window.FindViewById<TextView>(Resource.Id.lblBordo);
            TextView lblColoreBordo = window.FindViewById<TextView>(Resource.Id.lblColoreBordo);
            TextView lblSpessore = window.FindViewById<TextView>(Resource.Id.lblSpessoreBordo);
            DialogUtils.InitializeHeadFont(txtBordo, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblColoreBordo, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblSpessore, DialogUtils.dm.WidthPixels);
            txtBordo.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            txtBordo.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(txtBordo, line_colorBord);
            spessoreBordo.LayoutParameters.Width = (int)(line_colorBord.LayoutParameters.Height * 0.6);
            // Border thickness ranges from 0 to 10. The starting value is replaced later by the
            // selected style's thickEdge.
            spessoreBordo.Max = 10;
            spessoreBordo.Progress = 0;

            LinearLayout line_col_sfondo = window.FindViewById<LinearLayout>(Resource.Id.line_colorSfondo);
            line_col_sfondo.LayoutParameters.Height = (int)(line2.LayoutParameters.Height * 0.97);
            line_col_sfondo.LayoutParameters.Width = (int)(line2.LayoutParameters.Width * 0.45);
            TextView lblColore1 = window.FindViewById<TextView>(Resource.Id.lblColore1);
            DialogUtils.InitializeHeadFont(lblColore1, DialogUtils.dm.WidthPixels);
            LinearLayout coloreAttualeSfondo1 = window.FindViewById<LinearLayout>(Resource.Id.line_cattuale1);
            coloreAttualeSfondo1.LayoutParameters.Width = (int)(line_colorBord.LayoutParameters.Height * 0.4);
            coloreAttualeSfondo1.LayoutParameters.Height = coloreAttualeSfondo1.LayoutParameters.Width;
            TextView lblColoreSfondo = window.FindViewById<TextView>(Resource.Id.lblColoreSfondo);
            DialogUtils.InitializeHeadFont(lblColoreSfondo, DialogUtils.dm.WidthPixels);
            lblColoreSfondo.LayoutParameters.Height = (int)(DialogUtils.ButtonDimH * 0.5);
            lblColoreSfondo.LayoutParameters.Width = (int)(DialogUtils.ButtonDimW * 0.5);
            DialogUtils.initializeLabel(lblColoreSfondo, line_col_sfondo);

            LinearLayout nascosto = window.FindViewById<LinearLayout>(Resource.Id.nascosto);
            LinearLayout coloreAttualeSfondo2 = window.FindViewById<LinearLayout>(Resource.Id.line_cattuale2);
            coloreAttualeSfondo2.LayoutParameters.Width = (int)(line_colorBord.LayoutParameters.Height * 0.4);
            coloreAttualeSfondo2.LayoutParameters.Height = coloreAttualeSfondo2.LayoutParameters.Width;
            // The second background colour is hidden for effects 0 and 3. It is shown only for the
            // two gradient effects, 1 and 2, which matches the effect handler below.
            if (GrigliaUtils.cellaSelezionata.stile.effect == 0 || GrigliaUtils.cellaSelezionata.stile.effect == 3)
                nascosto.Visibility = ViewStates.Gone;
            TextView lblColore2 = window.FindViewById<TextView>(Resource.Id.lblColore2);
            DialogUtils.InitializeHeadFont(lblColore2, DialogUtils.dm.WidthPixels);
            TextView lblEffettoSfondo = window.FindViewById<TextView>(Resource.Id.lblEffettoSfondo);
            SeekBar effettoSfondo = window.FindViewById<SeekBar>(Resource.Id.effettoSfondo);
            // The top padding of both colour columns is the label text size plus 5 pixels, leaving
            // room for the heading above the swatches.
            line_colorBord.SetPadding(0, (int)(lblColoreBordo.TextSize + 5), 0, 2);
            line_col_sfondo.SetPadding(0, (int)(lblColoreSfondo.TextSize + 5), 0, 2);
            DialogUtils.initializeButtonFont(carica, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(salva, DialogUtils.dm.WidthPixels);
            DialogUtils.initializeButtonFont(ok, DialogUtils.dm.WidthPixels);
            DialogUtils.InitializeHeadFont(lblEffettoSfondo, DialogUtils.dm.WidthPixels);
            effettoSfondo.LayoutParameters.Width = (int)(line_colorBord.LayoutParameters.Height * 0.85);
            // Effects range from 0 to 3, matching the four cases in the effect handler: solid,
            // horizontal gradient, vertical gradient and 3D.
            effettoSfondo.Max = 3;
            effettoSfondo.Progress = 0;

            // Eight preview cells are created in a fixed order. A preview's index in this list is
            // its category index, and the same index picks its style class in the switch below and
            // its label in the label loop. A loaded shape, when present, is added at index 8.
            List<CellaView> FormeCelle = new List<CellaView>();
            CellaView Formaround = new CellaView(parent);
            Formaround.clone();
            FormeCelle.Add(Formaround);
            CellaView Formaoval = new CellaView(parent);
            Formaoval.clone();
            FormeCelle.Add(Formaoval);
            CellaView FormaPoligono = new CellaView(parent);
            FormaPoligono.clone();
            FormeCelle.Add(FormaPoligono);
            CellaView FormaMerge = new CellaView(parent);
            FormaMerge.clone();
            FormeCelle.Add(FormaMerge);
            CellaView FormaFumetto = new CellaView(parent);
            FormaFumetto.clone();
            FormeCelle.Add(FormaFumetto);
            CellaView FormaCuore = new CellaView(parent);
            FormaCuore.clone();
            FormeCelle.Add(FormaCuore);
            CellaView FormaFolder = new CellaView(parent);
            FormaFolder.clone();
            FormeCelle.Add(FormaFolder);
            CellaView FormaStella = new CellaView(parent);
            FormaStella.clone();
            FormeCelle.Add(FormaStella);

            // The preview size starts as a copy of the selected cell's layout parameters and is
            // then scaled to fit a box 40% of the shape scroller's width wide and the scroller's
            // full height tall. This one LayoutParams object is later given to every built-in
            // preview.
            LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(GrigliaUtils.cellaSelezionata.LayoutParameters);
            int dimCx = GrigliaUtils.cellaSelezionata.LayoutParameters.Width;
            int dimCy = GrigliaUtils.cellaSelezionata.LayoutParameters.Height;
            int dimFx = (int)(forme.LayoutParameters.Width * 0.4);
            int dimFy = forme.LayoutParameters.Height;
            // The longer side is scaled to fit the box first, and the other side is then fitted if
            // it still overflows. Each ratio used is stored in the previews as sw or sh. Example:
            // a 300x150 cell with a 200x180 box gives ratio 1.5, a 200x100 preview and sw = 1.5,
            // and no second step because 100 ≤ 180. Equal sides take this branch.
            if (dimCx >= dimCy)
            {
                float sproporzione = (float)dimCx / (float)dimFx;
                dimCx = (int)(dimCx / sproporzione);
                dimCy = (int)(dimCy / sproporzione);
                foreach (CellaView view2 in FormeCelle)
                    view2.sw = sproporzione;
                if (dimCy > dimFy)
                {
                    float sproporzione2 = (float)dimCy / (float)dimFy;
                    dimCx = (int)(dimCx / sproporzione2);
                    dimCy = (int)(dimCy / sproporzione2);
                    foreach (CellaView view2 in FormeCelle)
                        view2.sh = sproporzione2;
                }

            }
            else if (dimCy > dimCx)
            {
                // For a taller cell, the height is fitted first. Example: a 100x400 cell with a
                // 200x180 box gives ratio 400 / 180 ≈ 2.22, a height of 180 and a width of
                // (int)(100 / 2.22) = 45, so sh ≈ 2.22. The width check then does nothing because
                // 45 ≤ 200.
                float sproporzione = (float)dimCy / (float)dimFy;
                dimCx = (int)(dimCx / sproporzione);
                dimCy = (int)(dimCy / sproporzione);
                foreach (CellaView view2 in FormeCelle)
                    view2.sh = sproporzione;
                if (dimCx > dimFx)
                {
                    float sproporzione2 = (float)dimCx / (float)dimFx;
                    dimCx = (int)(dimCx / sproporzione2);
                    dimCy = (int)(dimCy / sproporzione2);
                    foreach (CellaView view2 in FormeCelle)
                        view2.sw = sproporzione2;
                }
            }

            forme.HorizontalScrollBarEnabled = false;
            lp.Height = dimCy;
            lp.Width = dimCx;

            List<LinearLayout> anteprimeCelle = new List<LinearLayout>();

            // Empty spacers, each a quarter of the scroller width, go before the first preview
            // container and after the last one. Because of these, the scroll positions compared in
            // the touch handler are offset by the left spacer's width.
            LinearLayout gradienti = new LinearLayout(parent);
            gradienti.LayoutParameters = new ViewGroup.LayoutParams(forme.LayoutParameters.Width / 4, forme.LayoutParameters.Height);
            LinearLayout vuotodx = new LinearLayout(parent);
            vuotodx.LayoutParameters = new ViewGroup.LayoutParams(forme.LayoutParameters.Width / 4, forme.LayoutParameters.Height);
            anteprime.AddView(gradienti);
            int j = 0;
            // The ratio of the current grid's height to the selected cell's height is handed to
            // every preview. For example, a 600-pixel grid and a 150-pixel cell give 4.
            float rapportoDimAnteprima = (float)GrigliaUtils.grigliaViewAttuale.LayoutParameters.Height / GrigliaUtils.cellaSelezionata.LayoutParameters.Height;
            foreach (CellaView c in FormeCelle)
            {
                c.LayoutParameters = lp;
                // Setting stilePredefinito to -1 leaves the previews unlinked to any stored style.
                // Only the value of id decides what the edit is linked to.
                c.cellaIn = CellaIn.NON_CAMBIARE;
                c.rapportoDimensioniAnteprima = rapportoDimAnteprima;
                c.stilePredefinito = -1;
                switch (j)
                {
                    case 0:
                        c.stile = new Rounded(0);
                        break;
                    case 1:
                        c.stile = new Oval(0);
                        break;
                    case 2:
                        c.stile = new Polygon(0);
                        break;
                    case 3:
                        c.stile = new Arrow(0);
                        break;
                    case 4:
                        c.stile = new Comics(0);
                        break;
                    case 5:
                        c.stile = new Heart(0);
                        break;
                    case 6:
                        c.stile = new Folder(0);
                        break;
                    case 7:
                        c.stile = new Star(0);
                        break;
                }

                // Every preview carries the linked style's name, or the empty initial name when
                // the edit is not linked to a stored style.
                c.stile.name = nomeStile;
                // Only the preview whose class matches the current style's class inherits that
                // style's type variant. The type slider is set to that variant here, and the
                // initial post sets it again.
                if (c.stile.GetType() == GrigliaUtils.cellaSelezionata.stile.GetType())
                { c.stile.type = GrigliaUtils.cellaSelezionata.stile.type; sceltaTipo.Progress = c.stile.type; }
                // Each preview sits centred in a transparent container half the scroller's width
                // wide. These containers, kept in anteprimeCelle, are what the scroll positions
                // are measured against.
                LinearLayout cA = new LinearLayout(parent);
                cA.SetBackgroundColor(Color.Transparent);
                cA.LayoutParameters = new ViewGroup.LayoutParams(forme.LayoutParameters.Width / 2, forme.LayoutParameters.Height);
                cA.SetGravity(GravityFlags.Center);
                cA.SetVerticalGravity(GravityFlags.CenterVertical);
                cA.AddView(c);
                anteprime.AddView(cA);
                anteprimeCelle.Add(cA);
                j++;
            }
            // Checking the box sets stretched on every preview, marks each one with primoDisegno
            // and redraws it. Unchecking only clears stretched and redraws.
            estendi.CheckedChange += (a,e) =>
            {
                if (estendi.Checked)
                    foreach (CellaView c in FormeCelle)
                    {
                        c.stile.stretched = true;
                        c.primoDisegno = true;
                        c.Invalidate();
                    }
                else
                    foreach (CellaView c in FormeCelle)
                    {
                        c.stile.stretched = false;
                        c.Invalidate();
                    }
            };
            // Posted so that it runs after the views are laid out, when Left and Right of the
            // labels and containers hold real positions. It dims every preview to half opacity
            // except the current one, scrolls both strips to the current category and loads the
            // selected style's values into the controls.
            sceltaTipo.Post(() =>
            {
                foreach (var c in FormeCelle)
                {
                    c.Alpha = 0.5F;
                }
                FormeCelle[CategoriaAttuale].Alpha = 1.0F;
                // The type slider is rotated to stand vertically. Its length is the preview row's
                // height minus the type label's text size and 3 pixels.
                sceltaTipo.Rotation = 270;
                sceltaTipo.LayoutParameters.Width = anteprime.LayoutParameters.Height - (int)(lblTipo.TextSize + 3);
                // The slider range is the current shape's number of type variants. When a shape
                // has none (a maximum of 0), the slider is hidden but keeps its space.
                sceltaTipo.Max = FormeCelle[CategoriaAttuale].stile.GetMaxType();
                if (sceltaTipo.Max == 0) sceltaTipo.Visibility = ViewStates.Invisible;
                else sceltaTipo.Visibility = ViewStates.Visible;
                // The label ids were set equal to the category indices, so looking up the id
                // returns the label for the current category.
                var T = (TextView)nomi.FindViewById(CategoriaAttuale);
                hs.SmoothScrollTo(T.Left, 1);
                // The scroll target is the container's left edge minus half its width. For
                // example, Left 600 and Right 850 give 600 - 125 = 475.
                forme.SmoothScrollTo(anteprimeCelle[CategoriaAttuale].Left - (anteprimeCelle[CategoriaAttuale].Right - anteprimeCelle[CategoriaAttuale].Left) / 2, 1);
                sceltaTipo.Progress = GrigliaUtils.cellaSelezionata.stile.type;
                coloreAttualeBordo.SetBackgroundColor(GrigliaUtils.cellaSelezionata.stile.bordo);
                coloreAttualeSfondo1.SetBackgroundColor(GrigliaUtils.cellaSelezionata.stile.interno);
                coloreAttualeSfondo2.SetBackgroundColor(GrigliaUtils.cellaSelezionata.stile.esterno);
                spessoreBordo.Progress = GrigliaUtils.cellaSelezionata.stile.thickEdge;
                effettoSfondo.Progress = GrigliaUtils.cellaSelezionata.stile.effect;
                estendi.Checked = GrigliaUtils.cellaSelezionata.stile.stretched;
                coloreAttualeBordo.Invalidate();
                coloreAttualeSfondo1.Invalidate();
                coloreAttualeSfondo2.Invalidate();
                spessoreBordo.Invalidate();
                effettoSfondo.Invalidate();
                sceltaTipo.Invalidate();
            });
            anteprime.AddView(vuotodx);
            // Category labels are created with ids 0 to 7, in the same order as the previews. Each
            // label is as wide as the whole label strip, so the strip shows one name at a time.
            TextView t = new TextView(parent);
            t.Text = parent.GetString(Resource.String.shapeRoundBorder);
            t.SetTextColor(Color.White);
            t.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
            t.Gravity = GravityFlags.Center;
            DialogUtils.InitializeHeadFont(t, DialogUtils.dm.WidthPixels);
            t.Id = 0;
            nomi.AddView(t);
            List<TextView> lbls = new List<TextView>();
            lbls.Add(t);

            for (int i = 1; i < 8; i++)
            {
                TextView tn = new TextView(parent);
                tn.Id = i;
                tn.SetTextColor(Color.White);
                tn.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
                tn.Gravity = GravityFlags.Center;
                switch (i)
                {
                    case 1:
                        tn.Text = parent.GetString(Resource.String.shapeOval);
                        break;
                    case 2:
                        tn.Text = parent.GetString(Resource.String.shapePolygon);
                        break;
                    case 3:
                        tn.Text = parent.GetString(Resource.String.shapeArrow);
                        break;
                    case 4:
                        tn.Text = parent.GetString(Resource.String.shapeComics);
                        break;
                    case 5:
                        tn.Text = parent.GetString(Resource.String.shapeHeart);
                        break;
                    case 6:
                        tn.Text = parent.GetString(Resource.String.shapeFolder);
                        break;
                    case 7:
                        tn.Text = parent.GetString(Resource.String.shapeStar);
                        break;
                }
                DialogUtils.InitializeHeadFont(tn, DialogUtils.dm.WidthPixels);
                lbls.Add(tn);
                nomi.AddView(tn);
            }


            // Forward moves up by one category until it reaches the last preview, which is index
            // 7, or index 8 once a shape has been loaded. It marks the edit as changed, scrolls
            // both strips, updates the highlight, and resets the slider range and value for the
            // new shape after layout.
            foward.Click += (a, b) =>
             {
                 if (CategoriaAttuale < FormeCelle.Count - 1)
                 {
                     modificato = true;
                     CategoriaAttuale++;
                     var T = (TextView)nomi.FindViewById(CategoriaAttuale);
                     hs.SmoothScrollTo(T.Left, 1);
                     forme.SmoothScrollTo(anteprimeCelle[CategoriaAttuale].Left - (anteprimeCelle[CategoriaAttuale].Right - anteprimeCelle[CategoriaAttuale].Left) / 2, 1);
                     foreach (var c in FormeCelle)
                     {
                         c.Alpha = 0.5F;
                     }
                     FormeCelle[CategoriaAttuale].Alpha = 1.0F;
                     sceltaTipo.Post(() =>
                     {
                         sceltaTipo.Max = FormeCelle[CategoriaAttuale].stile.GetMaxType();
                         if (sceltaTipo.Max == 0) sceltaTipo.Visibility = ViewStates.Invisible;
                         else sceltaTipo.Visibility = ViewStates.Visible;
                         sceltaTipo.Progress = FormeCelle[CategoriaAttuale].stile.type;
                         sceltaTipo.Invalidate();
                     });
                     FormeCelle[CategoriaAttuale].Invalidate();
                 }
             };
            // Mirrors forward, but stops at category 0 and does not redraw the newly selected
            // preview.
            back.Click += (a, b) =>
             {
                 if (CategoriaAttuale > 0)
                 {
                     modificato = true;
                     CategoriaAttuale--;
                     var T = (TextView)nomi.FindViewById(CategoriaAttuale);
                     hs.SmoothScrollTo(T.Left, 1);
                     forme.SmoothScrollTo(anteprimeCelle[CategoriaAttuale].Left - (anteprimeCelle[CategoriaAttuale].Right - anteprimeCelle[CategoriaAttuale].Left) / 2, 1);
                     foreach (var c in FormeCelle)
                     {
                         c.Alpha = 0.5F;
                     }
                     FormeCelle[CategoriaAttuale].Alpha = 1.0F;
                     sceltaTipo.Post(() =>
                     {
                         sceltaTipo.Max = FormeCelle[CategoriaAttuale].stile.GetMaxType();
                         if (sceltaTipo.Max == 0) sceltaTipo.Visibility = ViewStates.Invisible;
                         else sceltaTipo.Visibility = ViewStates.Visible;
                         sceltaTipo.Progress = FormeCelle[CategoriaAttuale].stile.type;
                         sceltaTipo.Invalidate();
                     });
                 }
             };
            hs.HorizontalScrollBarEnabled = false;
            // The event is passed to the scroller's own OnTouchEvent, so the scroller still moves
            // while this handler runs, and any touch counts as a change. Only a release or a
            // cancel commits a category.
            forme.Touch += (sender, e) =>
            {
                forme.OnTouchEvent(e.Event);
                modificato = true;
                if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel)
                {
                    // The category chosen is the first container whose left edge is greater than
                    // the scroll position. Example: with a 500-pixel scroller, the spacer is 125
                    // wide and the containers are 250 wide, so the containers start at 125, 375
                    // and 625. A scroll position of 400 therefore picks category 2.
                    int pos = forme.ScrollX;
                    if (pos < anteprimeCelle[0].Left)
                    {
                        hs.SmoothScrollTo(lbls[0].Left, 0);
                        CategoriaAttuale = 0;
                }
                else if (pos< anteprimeCelle[1].Left)
                {
                    hs.SmoothScrollTo(lbls[1].Left, 0);
                        CategoriaAttuale = 1;
                }
                else if (pos< anteprimeCelle[2].Left)
                {
                    hs.SmoothScrollTo(lbls[2].Left, 0);
                        CategoriaAttuale = 2;
                }
                else if (pos< anteprimeCelle[3].Left)
                {
                    hs.SmoothScrollTo(lbls[3].Left, 0);
                        CategoriaAttuale = 3;
                }
                else if (pos< anteprimeCelle[4].Left)
                {
                    hs.SmoothScrollTo(lbls[4].Left, 0);
                        CategoriaAttuale = 4;
                }
                else if (pos< anteprimeCelle[5].Left)
                {
                    hs.SmoothScrollTo(lbls[5].Left, 0);
                        CategoriaAttuale = 5;
                }
                else if (pos< anteprimeCelle[6].Left)
                {
                    hs.SmoothScrollTo(lbls[6].Left, 0);
                        CategoriaAttuale = 6;
                }
                else if (anteprimeCelle.Count<=8||pos < anteprimeCelle[7].Left)
                {
                    hs.SmoothScrollTo(lbls[7].Left, 0);
                        CategoriaAttuale = 7;
                }
                else
                {
                    hs.SmoothScrollTo(lbls[8].Left, 0);
                    CategoriaAttuale = 8;
                }
                // After the strips settle, the newly chosen preview is highlighted and centred,
                // and the slider is reloaded with that shape's type range and value.
                sceltaTipo.Post(() =>
                {
                    foreach (var c in FormeCelle)
                    {
                         c.Alpha = 0.5F;
                    }
                    FormeCelle[CategoriaAttuale].Alpha = 1.0F;
                    forme.SmoothScrollTo(anteprimeCelle[CategoriaAttuale].Left - (anteprimeCelle[CategoriaAttuale].Right - anteprimeCelle[CategoriaAttuale].Left) / 2, 1);
                    sceltaTipo.Max = FormeCelle[CategoriaAttuale].stile.GetMaxType();
                    if (sceltaTipo.Max == 0) sceltaTipo.Visibility = ViewStates.Invisible;
                    else sceltaTipo.Visibility = ViewStates.Visible;
                    sceltaTipo.Progress = FormeCelle[CategoriaAttuale].stile.type;
                    sceltaTipo.Invalidate();
                     Formaround.Invalidate();
                });
            }
            else
            {
                // While the finger is still moving, the highlight follows the scroll position
                // using the same thresholds as on release, but CategoriaAttuale does not change
                // until the touch ends.
                var pos = forme.ScrollX;
                    FormeCelle[CategoriaAttuale].Alpha = 1.0F;
                    if (pos< anteprimeCelle[0].Left)
                    {
                        foreach (var c in FormeCelle)
                        {
                         c.Alpha = 0.5F;
                        }
                        FormeCelle[0].Alpha = 1.0F;
                    }
                    else if(pos<
                        anteprimeCelle[1].Left)
                    {
                        foreach (var c in FormeCelle)
                        {
                         c.Alpha = 0.5F;
                        }
                        FormeCelle[1].Alpha = 1.0F;
                    }
                    else if(pos<
                        anteprimeCelle[2].Left)
                    {
                        foreach (var c in FormeCelle)
                        {
                         c.Alpha = 0.5F;
                        }
                        FormeCelle[2].Alpha = 1.0F;
                    }
                    else if(pos<
                        anteprimeCelle[3].Left)
                    {
                        foreach (var c in FormeCelle)
                        {
                         c.Alpha = 0.5F;
                        }
                        FormeCelle[3].Alpha = 1.0F;
                    }
                    else if (pos<
                        anteprimeCelle[4].Left)
                    {
                        foreach (var c in FormeCelle)
                        {
                         c.Alpha = 0.5F;
                        }
                        FormeCelle[4].Alpha = 1.0F;
                    }
                    else if (pos<
                        anteprimeCelle[5].Left)
                    {
                        foreach (var c in FormeCelle)
                        {
                         c.Alpha = 0.5F;
                        }
                        FormeCelle[5].Alpha = 1.0F;
                    }
                    else if (pos<
                        anteprimeCelle[6].Left)
                    {
                        foreach (var c in FormeCelle)
                        {
                         c.Alpha = 0.5F;
                        }
                        FormeCelle[6].Alpha = 1.0F;
                    }
                    else if (pos<
                        anteprimeCelle[7].Left|| anteprimeCelle.Count <= 8)
                    {
                        foreach (var c in FormeCelle)
                        {
                         c.Alpha = 0.5F;
                        }
                        FormeCelle[7].Alpha = 1.0F;
                    }
                    else
                    {
                        foreach (var c in FormeCelle)
                        {
                            c.Alpha = 0.5F;
                        }
                        FormeCelle[8].Alpha = 1.0F;
                    }
                }
            };
            // The name strip snaps to the label whose midpoint the scroll position has not yet
            // passed. Example: if the labels sit side by side at 400 pixels each, a scroll
            // position of 650 is past 200 and 600 but below 1000, so it selects category 2.
            hs.Touch += (sender, e) =>
            {
                hs.OnTouchEvent(e.Event);
                modificato = true;
                if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel)
                {
                    int pos = hs.ScrollX;
                    if (pos < lbls[0].Left + lbls[0].Width / 2)
                    {
                        hs.SmoothScrollTo(lbls[0].Left, 0);
                        CategoriaAttuale = 0;
                    }
                    else if (pos< lbls[1].Left + lbls[1].Width / 2)
                    {
                        hs.SmoothScrollTo(lbls[1].Left, 0);
                        CategoriaAttuale = 1;
                    }
                    else if (pos < lbls[2].Left + lbls[2].Width / 2)
                    {
                        hs.SmoothScrollTo(lbls[2].Left, 0);
                        CategoriaAttuale = 2;
                    }
                    else if (pos < lbls[3].Left + lbls[3].Width / 2)
                    {
                        hs.SmoothScrollTo(lbls[3].Left, 0);
                        CategoriaAttuale = 3;
                    }
                    else if (pos < lbls[4].Left + lbls[4].Width / 2)
                    {
                        hs.SmoothScrollTo(lbls[4].Left, 0);
                        CategoriaAttuale = 4;
                    }
                    else if (pos < lbls[5].Left + lbls[5].Width / 2)
                    {
                        hs.SmoothScrollTo(lbls[5].Left, 0);
                        CategoriaAttuale = 5;
                    }
                    else if (pos < lbls[6].Left + lbls[6].Width / 2)
                    {
                        hs.SmoothScrollTo(lbls[6].Left, 0);
                        CategoriaAttuale = 6;
                    }
                    else if (lbls.Count <= 8||pos < lbls[7].Left + lbls[7].Width / 2)
                    {
                        hs.SmoothScrollTo(lbls[7].Left, 0);
                        CategoriaAttuale = 7;
                    }
                    else
                    {
                        hs.SmoothScrollTo(lbls[8].Left, 0);
                        CategoriaAttuale = 8;
                    }
                    // After snapping, the matching preview is highlighted and centred in the shape
                    // scroller, and the type slider is reloaded for it.
                    sceltaTipo.Post(() =>
                    {
                        foreach (var c in FormeCelle)
                        {
                            c.Alpha = 0.5F;
                        }
                        FormeCelle[CategoriaAttuale].Alpha = 1.0F;
                        forme.SmoothScrollTo(anteprimeCelle[CategoriaAttuale].Left - (anteprimeCelle[CategoriaAttuale].Right - anteprimeCelle[CategoriaAttuale].Left) / 2, 1);
                        sceltaTipo.Max = FormeCelle[CategoriaAttuale].stile.GetMaxType();
                        if (sceltaTipo.Max == 0) sceltaTipo.Visibility = ViewStates.Invisible;
                        else sceltaTipo.Visibility = ViewStates.Visible;
                        sceltaTipo.Progress = FormeCelle[CategoriaAttuale].stile.type;
                        sceltaTipo.Invalidate();
                    });
                }
                };
            // The controls and the swatch colours start from the selected cell's style.
            spessoreBordo.Progress = GrigliaUtils.cellaSelezionata.stile.thickEdge;
            effettoSfondo.Progress = GrigliaUtils.cellaSelezionata.stile.effect;
            coloreAttualeBordo.SetBackgroundColor(GrigliaUtils.cellaSelezionata.stile.bordo);
            coloreAttualeSfondo1.SetBackgroundColor(GrigliaUtils.cellaSelezionata.stile.interno);
            coloreAttualeSfondo2.SetBackgroundColor(GrigliaUtils.cellaSelezionata.stile.esterno);
            // Every preview receives the selected style's thickness, effect, three colours and
            // stretch flag. The previews therefore differ only in shape class and type, and any
            // preview can be used as the colour source for the colour dialog.
            foreach (var c in FormeCelle)
            {
                c.stile.thickEdge = GrigliaUtils.cellaSelezionata.stile.thickEdge;
                c.stile.effect = GrigliaUtils.cellaSelezionata.stile.effect;
                c.stile.bordo = GrigliaUtils.cellaSelezionata.stile.bordo;
                c.stile.interno = GrigliaUtils.cellaSelezionata.stile.interno;
                c.stile.esterno= GrigliaUtils.cellaSelezionata.stile.esterno;
                c.stile.stretched = GrigliaUtils.cellaSelezionata.stile.stretched;
                c.Invalidate();
            }
            // Colour targets are 0 for the border, 1 for the inner background and 2 for the outer
            // background. Each click opens a colour picker that changes every preview and marks
            // the edit as changed.
            coloreAttualeBordo.Click += (a, b) => { ShowDialogColorAlert(parent, 0, coloreAttualeBordo, FormeCelle); modificato = true; };
            coloreAttualeSfondo1.Click += (a, b) => { ShowDialogColorAlert(parent, 1, coloreAttualeSfondo1,FormeCelle); modificato = true; };
            coloreAttualeSfondo2.Click += (a, b) => { ShowDialogColorAlert(parent, 2, coloreAttualeSfondo2,FormeCelle); modificato = true; };
            // Only user drags change the border thickness, so setting Progress in code changes
            // neither the previews nor modificato.
            spessoreBordo.ProgressChanged += (sender, e) =>
            {
                if (e.FromUser)
                {
                    foreach (var c in FormeCelle)
                    {
                        c.stile.thickEdge = e.Progress;
                        c.Invalidate();
                    }
                    modificato = true;
                }
            };
            // This handler does not check FromUser, so it also runs when Progress is set in code.
            // It then sets modificato, which the load handler clears after its own assignments.
            // The label text and the visibility of the second swatch are reset once per preview.
            effettoSfondo.ProgressChanged += (sender, e) =>
            {
                modificato = true;
                foreach (var c in FormeCelle)
                {
                    c.stile.effect = e.Progress;
                    switch (e.Progress)
                    {
                        case 0:
                            lblEffettoSfondo.Text = parent.Resources.GetString(Resource.String.shapeSolid);
                            nascosto.Visibility = ViewStates.Gone;
                            c.stile.pinterno.Reset();
                            break;
                        case 1:
                            lblEffettoSfondo.Text = parent.Resources.GetString(Resource.String.shapeHGradient);
                            nascosto.Visibility = ViewStates.Visible;
                            // When the gradient effects are chosen and the compared value equals
                            // the alpha byte of Color.Transparent, the inner colour's alpha is set
                            // to 50.
                            if (c.stile.argb_color1 == Color.Transparent.A)
                                c.stile.interno.A = 50;
                            c.stile.pinterno.Reset();
                            break;
                        case 2:
                            lblEffettoSfondo.Text = parent.Resources.GetString(Resource.String.shapeVGradient);
                            nascosto.Visibility = ViewStates.Visible;
                            if (c.stile.argb_color1 == Color.Transparent.A)
                                c.stile.interno.A = 50;
                            c.stile.pinterno.Reset();
                            break;
                        case 3:
                            lblEffettoSfondo.Text = parent.Resources.GetString(Resource.String.shape3D);
                            nascosto.Visibility = ViewStates.Gone;
                            break;

                    }
                    c.Invalidate();
                }
            };
            // A type change applies only to the current preview, because type variants belong to
            // one shape class.
            sceltaTipo.ProgressChanged += (sender, e) =>
            {
                modificato = true;
                FormeCelle[CategoriaAttuale].stile.type = e.Progress;
                FormeCelle[CategoriaAttuale].Invalidate();
            };
            // Loading a stored shape adds a preview for it at index 8, or replaces an earlier
            // loaded one there. The preview is sized by the same rules as the built-in previews,
            // and the edit is linked to the loaded style's name and id.
            carica.Click += (a, b) =>
              {
                  new LoadShapePopup(parent, (style) =>
                  {
                      if (style != null)
                      {
                          CellaView c = new CellaView(parent);
                          c.clone();
                          // The inputs are unchanged since the first sizing, so this yields the
                          // same size. The shared lp object, which the built-in previews also use,
                          // receives those same values again.
                          dimFx = (int)(forme.LayoutParameters.Width * 0.4);
                          dimFy = forme.LayoutParameters.Height;
                          dimCx = GrigliaUtils.cellaSelezionata.LayoutParameters.Width;
                          dimCy = GrigliaUtils.cellaSelezionata.LayoutParameters.Height;
                          if (dimCx >= dimCy)
                          {
                              float sproporzione = (float)dimCx / (float)dimFx;
                              dimCx = (int)(dimCx / sproporzione);
                              dimCy = (int)(dimCy / sproporzione);
                              c.sw = sproporzione;
                              if (dimCy > dimFy)
                              {
                                  float sproporzione2 = (float)dimCy / (float)dimFy;
                                  dimCx = (int)(dimCx / sproporzione2);
                                  dimCy = (int)(dimCy / sproporzione2);
                                  c.sh = sproporzione2;
                              }

                          }
                          else if (dimCy > dimCx)
                          {
                              float sproporzione = (float)dimCy / (float)dimFy;
                              dimCx = (int)(dimCx / sproporzione);
                              dimCy = (int)(dimCy / sproporzione);
                              c.sh = sproporzione;
                              if (dimCx > dimFx)
                              {
                                  float sproporzione2 = (float)dimCx / (float)dimFx;
                                  dimCx = (int)(dimCx / sproporzione2);
                                  dimCy = (int)(dimCy / sproporzione2);
                                  c.sw = sproporzione2;
                              }
                          }
                          lp.Height = dimCy;
                          lp.Width = dimCx;
                          c.LayoutParameters = lp;
                          c.cellaIn = CellaIn.NON_CAMBIARE;
                          c.stilePredefinito = -1;
                          c.stile = style.Clone();
                          // At most one loaded preview exists, so any earlier one at index 8 is
                          // dropped before the new one is added.
                          if (FormeCelle.Count > 8) FormeCelle.RemoveAt(8);
                          FormeCelle.Add(c);
                          LinearLayout anteprimacella = new LinearLayout(parent);
                          anteprimacella.SetBackgroundColor(Color.Transparent);
                          anteprimacella.LayoutParameters = new ViewGroup.LayoutParams(forme.LayoutParameters.Width / 2, forme.LayoutParameters.Height);
                          anteprimacella.SetGravity(GravityFlags.Center);
                          anteprimacella.SetVerticalGravity(GravityFlags.CenterVertical);
                          anteprimacella.AddView(c);
                          // The preview row's children are the left spacer, the eight built-in
                          // containers (children 1 to 8), any loaded container at child 9, and the
                          // right spacer. With the right spacer removed, a count above 9 means an
                          // earlier loaded container is present. That container and its label are
                          // removed, and the right spacer is added back last.
                          anteprime.RemoveView(vuotodx);
                          if (anteprime.ChildCount > 9)
                          {
                              nomi.RemoveView(lbls[8]);
                              lbls.RemoveAt(8);
                              anteprimeCelle.Remove((LinearLayout)anteprime.GetChildAt(9));
                              anteprime.RemoveViewAt(9);
                          }
                          anteprime.AddView(anteprimacella);
                          anteprime.AddView(vuotodx);
                          anteprimeCelle.Add(anteprimacella);

                          TextView tn = new TextView(parent);
                          // Because any earlier loaded label was just removed, the new label gets
                          // id 8, which matches the category index used by the buttons'
                          // FindViewById lookups.
                          tn.Id = lbls.Count;
                          tn.SetTextColor(Color.White);
                          tn.LayoutParameters = new ViewGroup.LayoutParams(nomi.LayoutParameters.Width, nomi.LayoutParameters.Height);
                          tn.Gravity = GravityFlags.Center;
                          tn.Text = parent.Resources.GetString(Resource.String.shapeLoaded)+style.name;
                          DialogUtils.InitializeHeadFont(tn, DialogUtils.dm.WidthPixels);
                          lbls.Add(tn);
                          nomi.AddView(tn);

                          nomeStile = style.name;
                          id = style.ID;
                          // Posted until after the new views are laid out. It copies the loaded
                          // style's colours, effect, stretch and thickness into every preview,
                          // sets the controls from it and scrolls both strips to the new entry.
                          // modificato is cleared at the end because setting the controls in code
                          // can mark it as changed.
                          hs.Post(() =>
                          {
                              foreach (var cella in FormeCelle)
                              {
                                  cella.stile.effect = style.effect;
                                  cella.stile.bordo = style.bordo;
                                  cella.stile.interno = style.interno;
                                  cella.stile.esterno = style.esterno;
                                  cella.stile.stretched = style.stretched;
                                  cella.stile.thickEdge = style.thickEdge;
                                  if (cella.IsShown)
                                      cella.Invalidate();
                              }
                              sceltaTipo.Progress = style.type;
                              effettoSfondo.Progress = style.effect;
                              spessoreBordo.Progress = style.thickEdge;
                              estendi.Checked = style.stretched;
                              coloreAttualeBordo.SetBackgroundColor(style.bordo);
                              coloreAttualeSfondo1.SetBackgroundColor(style.interno);
                              coloreAttualeSfondo2.SetBackgroundColor(style.esterno);
                              hs.SmoothScrollTo((int)tn.GetX(), 0);
                              forme.SmoothScrollTo((int)anteprimeCelle[anteprimeCelle.Count - 1].GetX() - anteprimacella.Width / 2, 0);
                              modificato = false;
                              CategoriaAttuale = 8;
                          });
                      }
                  }).Show();
              };
            // Save has three cases. A changed edit that is linked to a stored style asks whether
            // to overwrite that style. An unlinked edit asks for a new name. A linked but
            // unchanged edit only shows a nothing-to-save message.
            salva.Click += (a, b) =>
            {
                if (modificato && id != -1)
                {
                    DialogUtils.AlertScelta(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgOverrideShape1) + nomeStile + parent.Resources.GetString(Resource.String.alertMsgOverrideShape2), true, (res) =>
                      {
                          // On confirmation, the stored style is recorded in history and then
                          // overwritten with the current preview's style, and every grid cell is
                          // redrawn so that cells using it show the change. Declining leads to
                          // saving under a new name instead.
                          if (res == Result.Ok)
                          {
                              OperationController.AddOperationOnHistory(OperationType.OVERRIDE_SHAPE, DialogUtils.getStileById(id), DialogUtils.getIdStileByNome(nomeStile));
                              FormeCelle[CategoriaAttuale].stile.Sovrascrivi(parent, nomeStile);
                              modificato = false;
                              Toast.MakeText(parent, parent.Resources.GetString(Resource.String.tMsgShapeOperation) + nomeStile + parent.Resources.GetString(Resource.String.tMsgShapeOperationSaved), ToastLength.Short).Show();
                              foreach (var c in ((GrigliaActivity)parent).griglia.viewCelle)
                              {
                                  c.Invalidate();
                              }
                          }
                          else ShowNomeStile(FormeCelle[CategoriaAttuale].stile, (result, newName, newId) =>
                          {
                              if (result == Result.Ok)
                              {
                                  modificato = false;
                                  nomeStile = newName;
                                  id = newId;
                              }
                          });
                      }, parent);

                }
                else
                {
                    if (id==-1) ShowNomeStile(FormeCelle[CategoriaAttuale].stile, (result, newName, newId) =>
                    {
                        if (result == Result.Ok)
                        {
                            modificato = false;
                            nomeStile = newName;
                            id = newId;
                        }
                    });
                    else Toast.MakeText(parent, Resource.String.tMsgNothingToSave, ToastLength.Short).Show();
                }
            };
            // Confirm applies the highlighted preview's style. In style mode it goes to every
            // selected cell, and each cell's old style and its (ID, stilePredefinito) pair are
            // recorded in one history entry first. Otherwise it goes to the selected cell alone.
            ok.Click += (a, b) =>
              {
                  List<Shape> vecchieFigure = new List<Shape>();
                  List<int[]> vecchieIdStili = new List<int[]>();
                  if (GrigliaUtils.state == ModalitàCreaGriglia.MOD_STYLE)
                  {
                      foreach (var c in GrigliaUtils.celleSelezionate)
                      {
                          vecchieFigure.Add(c.stile);
                          vecchieIdStili.Add(new int[] { c.ID, c.stilePredefinito });
                      }
                      OperationController.AddOperationOnHistory(OperationType.CELL_STYLE, vecchieFigure, vecchieIdStili);
                      foreach (var c in GrigliaUtils.celleSelezionate)
                      {
                          // For the 3D effect, the outer colour is set to the border colour before
                          // the style is applied.
                          if (FormeCelle[CategoriaAttuale].stile.effect == 3)
                              FormeCelle[CategoriaAttuale].stile.esterno = FormeCelle[CategoriaAttuale].stile.bordo;
                          c.stile = FormeCelle[CategoriaAttuale].stile;
                          // A changed edit leaves the cell unlinked (-1). An unchanged one links
                          // the cell to id, which is -1 when no stored style is involved.
                          if (modificato) c.stilePredefinito = -1;
                          else c.stilePredefinito = id;
                          c.Invalidate();
                      }
                  }
                  else
                  {
                      // In single-cell mode, history is recorded only if something changed or the
                      // chosen style does not compare equal to the cell's current style.
                      if (modificato || !FormeCelle[CategoriaAttuale].stile.Equals(GrigliaUtils.cellaSelezionata.stile))
                      {
                          vecchieFigure.Add(GrigliaUtils.cellaSelezionata.stile);
                          vecchieIdStili.Add(new int[] { GrigliaUtils.cellaSelezionata.ID, GrigliaUtils.cellaSelezionata.stilePredefinito });
                          OperationController.AddOperationOnHistory(OperationType.CELL_STYLE, vecchieFigure, vecchieIdStili);
                      }
                      GrigliaUtils.cellaSelezionata.stile = FormeCelle[CategoriaAttuale].stile;
                      if (modificato) GrigliaUtils.cellaSelezionata.stilePredefinito = -1;
                      else GrigliaUtils.cellaSelezionata.stilePredefinito = id;
                      GrigliaUtils.cellaSelezionata.Invalidate();
                  }
                  popup.Cancel();
                  popup.Dismiss();
              };
            
            btnclose.Click += (a, b) =>
             {

                 popup.Cancel();
                 popup.Dismiss();
             };
        }
        /// <summary>
        /// Opens the colour picker for one target (0 border, 1 inner background, 2 outer
        /// background). The starting colour is read from the first preview, because the previews
        /// share these colours.
        /// </summary>
        private void ShowDialogColorAlert(Context ctx, int tipo, LinearLayout cont, List<CellaView> celle)
        {
            Color c = Color.White;
            switch (tipo)
            {
                case 0:
                    c = celle[0].stile.bordo;
                    break;
                case 1:
                    c = celle[0].stile.interno;
                    break;
                case 2:
                    c = celle[0].stile.esterno;
                    break;
            }

            // The swatch takes the picked colour as it was chosen. Every preview then receives the
            // colour in the field matching the target, and is redrawn.
            new ColorPopup(ctx, c, (colore) =>
            {
                cont.SetBackgroundColor(colore);
                foreach (CellaView cell in celle)
                {
                    switch (tipo)
                    {
                        case 0:
                            cell.stile.bordo = colore;
                            break;
                        case 1:
                            // For an inner colour under a gradient effect (any effect other than 0
                            // and 3), a picked colour whose alpha equals Color.Transparent's alpha
                            // is given alpha 50. The change is made on the shared colore variable,
                            // so the previews after that one receive the adjusted colour.
                            if ((cell.stile.effect != 0 && cell.stile.effect != 3) && colore.A == Color.Transparent.A)
                                colore.A = 50;
                            cell.stile.interno = colore;
                            break;
                        case 2:

                            cell.stile.esterno = colore;
                            break;

                    }
                    cell.Invalidate();
                }
            }, true).Show();
        }

        /// <summary>
        /// Asks for a name and saves the given style under it. The name must be non-empty, not used
        /// by any existing style, and accepted by the grid-name pattern. A name that is already in
        /// use and an otherwise invalid name each get their own alert, and the name dialog stays
        /// open.
        /// </summary>
        private void ShowNomeStile(Shape attuale, Action<Result, string, int> callback)
        {
            NamePopup p = new NamePopup(parent, parent.Resources.GetString(Resource.String.popupTitleShapeName), parent.Resources.GetString(Resource.String.popupBtnSaveShape), true, (name, popup) =>
            {
                if (name != "" && name != null && !DialogUtils.getNomiStili().Contains(name) && RegularExpressionUtils.IsValidGridNameString(name))
                {
                    // After saving, the style list is rebuilt from the structure path, and the
                    // callback receives the style's ID as read after Salva.
                    attuale.Salva(name);
                    DialogUtils.CalcolaListaStili(GrigliaUtils.pathStrutture);
                    callback(Result.Ok, name, attuale.ID);
                    // Each copied cell's view is drawn onto a new Canvas. Any exception from that
                    // drawing is caught and ignored, so one failing copy does not stop the others.
                    foreach (Appunto c in GrigliaUtils.celleCopiate)
                        try
                        {
                            c.cellaView.Draw(new Canvas());
                        }
                        catch { }
                    popup.Cancel();
                    popup.Dismiss();
                }
                else if (DialogUtils.getNomiStili().Contains(name))
                {
                    DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgShapeAlreadyExist), false, (res) => { }, parent);
                }
                else DialogUtils.UndismissableAlert(parent.Resources.GetString(Resource.String.alertGenericTitle), parent.Resources.GetString(Resource.String.alertMsgInvalidText), false, (res) => { }, parent);
            });
            p.Show();
        }

    }
}
