/*
 * Edits grid cells: it shows a popup that toggles the hidden, selectable, scannable and
 * write-bench flags of one or several selected cells, changes the selected cell's type, renumbers
 * prediction cells and reacts to a returned activity result. Every method works on shared static
 * state in GrigliaUtils (the selected cell, the multi-selection list, the editing mode) and on the
 * griglia model. Changes are recorded through OperationController.AddOperationOnHistory with
 * snapshots taken before the change. In the popup, checkbox clicks change the cells at once; Apply
 * only records the earlier values in history, and closing puts them back. Type changes that move a
 * cell into or out of the prediction set end with OrderPredictionCells, so IdPrediction follows
 * row-then-column order.
 */
using Android.Widget;
using Android.App;
using Android.OS;
using System.Collections.Generic;
using Android.Views;
using Android.Graphics;
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using System.IO;
using Base;
using static DialogoBuilderLib.SfondoGrigliaActivity;
using LicenseVerificationLibrary;
using System.Text;
using Android.Views.Animations;
using Newtonsoft.Json;
using Android.Provider;
using static Android.Views.ViewGroup;
using Android.Speech.Tts;
using Android.Runtime;

namespace DialogoBuilderLib
{
    public partial class GrigliaActivity : IGrigliaActivity
    {
        // Metodo che crea il popup per scegliere le opzioni aggiuntive di una determinata cella o di un insieme di celle
        public bool ShowOptionsPopup(int width, int height, Context ctx)
        {
            // Set by every checkbox click handler; it is captured by those closures and lives for
            // as long as they do.
            bool someCheckBoxClicked = false;

            // Caricamento layout dell'opzioni
            LayoutInflater inflater = LayoutInflater.From(ctx);
            View view;

            try
            {
                // Inflation can fail, for example when memory is short; the catch below handles
                // that case.
                view = inflater.Inflate(Resource.Layout.MenuLayout, null);
            }
            catch
            {
                // A collection is requested and false is returned, so the caller knows no popup
                // was shown.
                System.GC.Collect();
                return false;
            }

            // Creazione del popup

            Android.App.AlertDialog dialog = new Android.App.AlertDialog.Builder(this).Create();
            dialog.RequestWindowFeature(65);
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // The dialog must be shown before SetContentView and FindViewById on its window,
            // because the content is attached to the live window.
            dialog.Show();

            Window window = dialog.Window;
            window.SetContentView(view);

            Android.Widget.LinearLayout lineNuvola = (Android.Widget.LinearLayout)window.FindViewById(Resource.Id.line_nuvola);
            Android.Widget.LinearLayout position = (Android.Widget.LinearLayout)window.FindViewById(Resource.Id.position);
            Android.Widget.LinearLayout opzioni = (Android.Widget.LinearLayout)window.FindViewById(Resource.Id.opzioni);
            Android.Widget.LinearLayout lineTitolo = (Android.Widget.LinearLayout)window.FindViewById(Resource.Id.linetitolo);
            TextView title = (TextView)window.FindViewById(Resource.Id.title);

            Button btnclose = (Button)window.FindViewById(Resource.Id.btnclose);

            // The two outer layouts are stretched to the full screen size, so they act as a
            // backdrop around the options panel.
            lineNuvola.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            lineNuvola.LayoutParameters.Height = DialogUtils.dm.HeightPixels;
            position.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
            position.LayoutParameters.Height = DialogUtils.dm.HeightPixels;

            // A tap on the backdrop behaves like the close button, which puts back the flags saved
            // when the popup opened.
            position.Click += delegate
            {
                btnclose.CallOnClick();
            };
            lineNuvola.Click += delegate
            {
                btnclose.CallOnClick();
            };

            // The panel is 1.3 times the cell width and tall enough for four option rows plus
            // colonneIniziali and one button height. For example, width 100 and height 50 give a
            // width of 130 and a height of 200 + colonneIniziali + ButtonDimH.
            opzioni.LayoutParameters.Width = (int)(width * 1.3);
            opzioni.LayoutParameters.Height = (height * 4) + colonneIniziali + DialogUtils.ButtonDimH;

            lineTitolo.LayoutParameters.Width = opzioni.LayoutParameters.Width;

            title.Text = Resources.GetString(Resource.String.btnOptions);
            DialogUtils.InitializeHeadFont(title, (int)(DialogUtils.dm.WidthPixels * 1.2));

            // The close button is a square 2.5% of the screen width on each side, so 1080 px gives
            // 27 px.
            btnclose.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.025);
            btnclose.LayoutParameters.Height = (int)(DialogUtils.dm.WidthPixels * 0.025);

            // Bottoni e testo delle varie opzioni
            CheckBox nascosta = new CheckBox(ctx);
            CheckBox selezionabile = new CheckBox(ctx);
            CheckBox scansionabile = new CheckBox(ctx);
            CheckBox scritturaBanco = new CheckBox(ctx);
            LinearLayout ct1 = new LinearLayout(ctx), ct2 = new LinearLayout(ctx), ct3 = new LinearLayout(ctx), ct4 = new LinearLayout(ctx);
            TextView nasc = new TextView(ctx), sele = new TextView(ctx), scan = new TextView(ctx), scri = new TextView(ctx);
            Button apply = new Button(this);

            apply.Text = Resources.GetString(Resource.String.btnApply);
            apply.LayoutParameters = new LinearLayout.LayoutParams(DialogUtils.ButtonDimW, DialogUtils.ButtonDimH);
            apply.SetBackgroundResource(Resource.Drawable.buttondialog);
            DialogUtils.initializeButtonFont(apply, DialogUtils.dm.WidthPixels);

            nasc.Text = Resources.GetString(Resource.String.hidden);
            sele.Text = Resources.GetString(Resource.String.selectable);
            scan.Text = Resources.GetString(Resource.String.scannable);
            scri.Text = Resources.GetString(Resource.String.writeBench);
            nasc.SetTextColor(Color.White);
            sele.SetTextColor(Color.White);
            scan.SetTextColor(Color.White);
            scri.SetTextColor(Color.White);
            // Integer division gives the label size in pixels: 1080 / 80 = 13 px.
            nasc.SetTextSize(ComplexUnitType.Px, (DialogUtils.dm.WidthPixels / 80));
            sele.SetTextSize(ComplexUnitType.Px, (DialogUtils.dm.WidthPixels / 80));
            scan.SetTextSize(ComplexUnitType.Px, (DialogUtils.dm.WidthPixels / 80));
            scri.SetTextSize(ComplexUnitType.Px, (DialogUtils.dm.WidthPixels / 80));

            // Each option row is one cell width by one cell height with 2 px margins. A single
            // LayoutParams instance is shared by all four rows.
            MarginLayoutParams ctMar = new ViewGroup.MarginLayoutParams(width, height);
            ctMar.SetMargins(2, 2, 2, 2);
            LinearLayout.LayoutParams ctL = new LinearLayout.LayoutParams(ctMar);

            ct1.LayoutParameters = ctL;
            ct2.LayoutParameters = ctL;
            ct3.LayoutParameters = ctL;
            ct4.LayoutParameters = ctL;

            ct1.SetGravity(GravityFlags.Left);
            ct2.SetGravity(GravityFlags.Left);
            ct3.SetGravity(GravityFlags.Left);
            ct4.SetGravity(GravityFlags.Left);

            ct1.Orientation = Android.Widget.Orientation.Horizontal;
            ct2.Orientation = Android.Widget.Orientation.Horizontal;
            ct3.Orientation = Android.Widget.Orientation.Horizontal;
            ct4.Orientation = Android.Widget.Orientation.Horizontal;

            // -2 is WRAP_CONTENT for the checkbox width. The height is the row height minus 4, so
            // the checkbox fits inside the 2 px top and bottom margins.
            MarginLayoutParams btMar = new ViewGroup.MarginLayoutParams(-2, height - 4);
            btMar.SetMargins(2, 2, 2, 2);
            LinearLayout.LayoutParams btL = new LinearLayout.LayoutParams(btMar);

            nascosta.LayoutParameters = btL;
            selezionabile.LayoutParameters = btL;
            scansionabile.LayoutParameters = btL;
            scritturaBanco.LayoutParameters = btL;

            nascosta.SetButtonDrawable(Resource.Drawable.dialogcheckbox);
            selezionabile.SetButtonDrawable(Resource.Drawable.dialogcheckbox);
            scansionabile.SetButtonDrawable(Resource.Drawable.dialogcheckbox);
            scritturaBanco.SetButtonDrawable(Resource.Drawable.dialogcheckbox);

            ct1.AddView(nascosta);
            ct1.AddView(nasc);
            ct2.AddView(selezionabile);
            ct2.AddView(sele);
            ct3.AddView(scansionabile);
            ct3.AddView(scan);
            ct4.AddView(scritturaBanco);
            ct4.AddView(scri);

            opzioni.AddView(ct1);
            opzioni.AddView(ct2);
            opzioni.AddView(ct3);
            opzioni.AddView(ct4);
            opzioni.AddView(apply);

            // mainParams holds one flag snapshot per affected cell, in the order {nascosta,
            // scansionabile, selezionabile, scrittura_banco}, and otherParams holds the matching
            // cell IDs at the same index. Both are passed to history and used by close to put the
            // flags back.
            List<bool[]> mainParams = new List<bool[]>();
            List<int> otherParams = new List<int>();

            // The condition reduces to "not in multi-cell mode, or exactly one cell selected";
            // either case is handled as a single cell.
            if (GrigliaUtils.state != ModalitàCreaGriglia.PiuCelle || (GrigliaUtils.state == ModalitàCreaGriglia.PiuCelle && GrigliaUtils.celleSelezionate.Count == 1))
            {
                if (GrigliaUtils.state == ModalitàCreaGriglia.PiuCelle)
                    GrigliaUtils.cellaSelezionata = GrigliaUtils.celleSelezionate[0];

                otherParams.Add(GrigliaUtils.cellaSelezionata.ID);
                bool[] opzioniPrecedenti = { GrigliaUtils.cellaSelezionata.nascosta, GrigliaUtils.cellaSelezionata.scansionabile, GrigliaUtils.cellaSelezionata.selezionabile, GrigliaUtils.cellaSelezionata.scrittura_banco };
                mainParams.Add(opzioniPrecedenti);

                apply.Click += delegate
                {
                    // History gets an entry only when at least one of the four flags now differs
                    // from the snapshot. The live changes were already made by the checkbox
                    // handlers, so Apply only records the earlier state.
                    if (!(opzioniPrecedenti[0] == nascosta.Checked && opzioniPrecedenti[1] == scansionabile.Checked && opzioniPrecedenti[2] == selezionabile.Checked) || !(opzioniPrecedenti[3] == scritturaBanco.Checked))
                    {
                        if (GrigliaUtils.cellaSelezionata != null)
                        {
                            OperationController.AddOperationOnHistory(OperationType.SelectOptionsCell, mainParams, otherParams);
                        }
                    }
                    opzioni.RemoveAllViews();
                    dialog.Dismiss();
                    dialog.Cancel();
                };

                btnclose.Click += delegate
                {
                    // Close undoes the live edits. Because the snapshot order differs from the
                    // changeStatus argument order (nascosta, selezionabile, scansionabile), it
                    // passes indices 0, 2, 1.
                    GrigliaUtils.cellaSelezionata.scrittura_banco = opzioniPrecedenti[3];
                    GrigliaUtils.cellaSelezionata.changeStatus(opzioniPrecedenti[0], opzioniPrecedenti[2], opzioniPrecedenti[1]);
                    opzioni.RemoveAllViews();
                    dialog.Dismiss();
                    dialog.Cancel();
                };
            }

            else
            {
                // The multi-cell branch takes one snapshot and ID per selected cell, in selection
                // order. Index i in mainParams therefore matches celleSelezionate[i] when the
                // flags are put back.
                foreach (CellaView c in GrigliaUtils.celleSelezionate)
                {
                    mainParams.Add(new bool[] { c.nascosta, c.scansionabile, c.selezionabile, c.scrittura_banco });
                    otherParams.Add(c.ID);
                }

                btnclose.Click += delegate
                {
                    for (int i = 0; i < GrigliaUtils.celleSelezionate.Count; i++)
                    {
                        // The same 0, 2, 1 index mapping as the single-cell close is applied to
                        // every selected cell.
                        GrigliaUtils.celleSelezionate[i].scrittura_banco = (bool)mainParams[i][3];
                        GrigliaUtils.celleSelezionate[i].changeStatus((bool)mainParams[i][0], (bool)mainParams[i][2], (bool)mainParams[i][1]);
                    }
                    opzioni.RemoveAllViews();
                    dialog.Dismiss();
                    dialog.Cancel();
                };

                apply.Click += delegate
                {
                    // A single cell whose flags differ from the checkbox states is enough to
                    // record the whole selection in history.
                    bool thereIsAChange = false;
                    foreach (bool[] s in mainParams)
                    {
                        if (!(s[0] == nascosta.Checked && s[1] == scansionabile.Checked && s[2] == selezionabile.Checked) || !(s[3] == scritturaBanco.Checked))
                        {
                            thereIsAChange = true;
                        }
                    }
                    if (thereIsAChange)
                        OperationController.AddOperationOnHistory(OperationType.SelectOptionsCell, mainParams, otherParams);
                    opzioni.RemoveAllViews();
                    dialog.Dismiss();
                    dialog.Cancel();
                };
            }

            // The checkboxes start from cellaSelezionata's flags, also in multi-cell mode. These
            // assignments come before the Click and CheckedChange handlers are attached, so they
            // do not change any cell.
            nascosta.Checked = GrigliaUtils.cellaSelezionata.nascosta;
            selezionabile.Checked = GrigliaUtils.cellaSelezionata.selezionabile;
            scansionabile.Checked = GrigliaUtils.cellaSelezionata.scansionabile;
            scritturaBanco.Checked = GrigliaUtils.cellaSelezionata.scrittura_banco;

            // A click changes the affected cells at once from the current states of the three
            // checkboxes. In multi-cell mode every selected cell gets the same three values.
            nascosta.Click += delegate
            {
                someCheckBoxClicked = true;
                if (GrigliaUtils.state != ModalitàCreaGriglia.PiuCelle || GrigliaUtils.celleSelezionate.Count == 1)
                {
                    GrigliaUtils.cellaSelezionata.changeStatus(nascosta.Checked, selezionabile.Checked, scansionabile.Checked);
                }
                else
                {
                    foreach (CellaView c in GrigliaUtils.celleSelezionate)
                    {
                        c.changeStatus(nascosta.Checked, selezionabile.Checked, scansionabile.Checked);
                    }
                }
            };
            // Taps on the label and on its row go to the checkbox through PerformClick, which
            // toggles it and runs the same Click handler.
            nasc.Click += delegate
            {
                nascosta.PerformClick();
            };
            ct1.Click += delegate
            {
                nascosta.PerformClick();
            };
            selezionabile.Click += delegate
            {
                someCheckBoxClicked = true;
                if (GrigliaUtils.state != ModalitàCreaGriglia.PiuCelle || GrigliaUtils.celleSelezionate.Count == 1)
                {
                    GrigliaUtils.cellaSelezionata.changeStatus(nascosta.Checked, selezionabile.Checked, scansionabile.Checked);
                }
                else
                {
                    foreach (CellaView c in GrigliaUtils.celleSelezionate)
                    {
                        c.changeStatus(nascosta.Checked, selezionabile.Checked, scansionabile.Checked);
                    }
                }
            };
            sele.Click += delegate
            {
                selezionabile.PerformClick();
            };
            ct2.Click += delegate
            {
                selezionabile.PerformClick();
            };
            scansionabile.Click += delegate
            {
                someCheckBoxClicked = true;
                if (GrigliaUtils.state != ModalitàCreaGriglia.PiuCelle || GrigliaUtils.celleSelezionate.Count == 1)
                {
                    GrigliaUtils.cellaSelezionata.changeStatus(nascosta.Checked, selezionabile.Checked, scansionabile.Checked);
                }
                else
                {
                    foreach (CellaView c in GrigliaUtils.celleSelezionate)
                    {
                        c.changeStatus(nascosta.Checked, selezionabile.Checked, scansionabile.Checked);
                    }
                }
            };
            scan.Click += delegate
            {
                scansionabile.PerformClick();
            };
            ct3.Click += delegate
            {
                scansionabile.PerformClick();
            };
            scritturaBanco.Click += delegate
            {
                someCheckBoxClicked = true;
                if (GrigliaUtils.state != ModalitàCreaGriglia.PiuCelle || GrigliaUtils.celleSelezionate.Count == 1)
                {
                    // scrittura_banco is not part of changeStatus, so it is set directly and the
                    // cell is invalidated to redraw.
                    GrigliaUtils.cellaSelezionata.scrittura_banco = scritturaBanco.Checked;
                    GrigliaUtils.cellaSelezionata.Invalidate();
                }
                else
                {
                    foreach (CellaView c in GrigliaUtils.celleSelezionate)
                    {
                        c.scrittura_banco = scritturaBanco.Checked;
                        c.Invalidate();
                    }
                }
            };
            scri.Click += delegate
            {
                scritturaBanco.PerformClick();
            };
            ct4.Click += delegate
            {
                scritturaBanco.PerformClick();
            };

            // Any change to one of the first three checkboxes refreshes the drawable state of all
            // three. scritturaBanco is not included.
            nascosta.CheckedChange += delegate
            {
                nascosta.RefreshDrawableState();
                selezionabile.RefreshDrawableState();
                scansionabile.RefreshDrawableState();
            };
            selezionabile.CheckedChange += delegate
            {
                nascosta.RefreshDrawableState();
                selezionabile.RefreshDrawableState();
                scansionabile.RefreshDrawableState();
            };
            scansionabile.CheckedChange += delegate
            {
                nascosta.RefreshDrawableState();
                selezionabile.RefreshDrawableState();
                scansionabile.RefreshDrawableState();
            };
            return true;
        }

        /// <summary>
        /// Opens the cell-type chooser popup with this activity as its owner.
        /// </summary>
        private void ShowSceltaBanco()
        {
            SetCellTypePopup s = new SetCellTypePopup(this);
            s.Show();
        }

        /// <summary>
        /// Makes the selected cell a text bench. When replace is true, it first turns every other
        /// cell whose type is positive, except Media, back into Normal.
        /// </summary>
        public void SetTextbench(bool replace)
        {
            Cell prev = null;
            Cell cur = null;
            // The selected cell's state is serialised before any change and stored in history as
            // the "current" snapshot.
            cur = GrigliaUtils.cellaSelezionata.toSerializable();

            if (replace)
                foreach (CellaView cv in griglia.viewCelle)
                {
                    // prev keeps only the last cell demoted in this loop; when several cells
                    // match, the earlier snapshots are overwritten, and when none match it stays
                    // null.
                    if ((int)cv.tipo > 0 && cv.tipo != TipoCella.Media)
                    {
                        prev = cv.toSerializable();
                        cv.tipo = TipoCella.Normal;
                        cv.Invalidate();
                    }
                }

            // The prediction check must come before Reset and the tipo assignment, because the
            // type is overwritten right after.
            bool isPrediction = (int)GrigliaUtils.cellaSelezionata.tipo == -2;
            GrigliaUtils.cellaSelezionata.Reset();
            GrigliaUtils.cellaSelezionata.tipo = TipoCella.TextBench;
            GrigliaUtils.cellaSelezionata.Invalidate();

            // The cell has left the prediction set, so the remaining prediction cells are
            // renumbered.
            if(isPrediction)
                OrderPredictionCells();

            // Bench cells are long-clickable; the Media, Normal, -1 and prediction types below
            // turn this off.
            GrigliaUtils.cellaSelezionata.LongClickable = true;
            OperationController.AddOperationOnHistory(OperationType.SetBench, cur, prev);
        }

        /// <summary>
        /// Same steps as SetTextbench with type SymbolBench: optional demotion of other positive
        /// non-Media cells, reset, renumbering of predictions when needed, and a SetBench history
        /// entry.
        /// </summary>
        public void SetSymbolBench(bool replace)
        {
            Cell prev = null;
            Cell cur = null;
            cur = GrigliaUtils.cellaSelezionata.toSerializable();

            if (replace)
                foreach (CellaView cv in griglia.viewCelle)
                {
                    if ((int)cv.tipo > 0 && cv.tipo != TipoCella.Media)
                    {
                        prev = cv.toSerializable();
                        cv.tipo = TipoCella.Normal;
                        cv.Invalidate();
                    }
                }

            bool isPrediction = (int)GrigliaUtils.cellaSelezionata.tipo == -2;
            GrigliaUtils.cellaSelezionata.Reset();
            GrigliaUtils.cellaSelezionata.tipo = TipoCella.SymbolBench;
            GrigliaUtils.cellaSelezionata.Invalidate();
            if (isPrediction)
                OrderPredictionCells();

            GrigliaUtils.cellaSelezionata.LongClickable = true;
            OperationController.AddOperationOnHistory(OperationType.SetBench, cur, prev);
        }

        /// <summary>
        /// Same steps as SetTextbench with type CalcBench.
        /// </summary>
        public void SetCalcBench(bool replace)
        {
            Cell prev = null;
            Cell cur = null;
            cur = GrigliaUtils.cellaSelezionata.toSerializable();

            if (replace)
                foreach (CellaView cv in griglia.viewCelle)
                {
                    if ((int)cv.tipo > 0 && cv.tipo != TipoCella.Media)
                    {
                        prev = cv.toSerializable();
                        cv.tipo = TipoCella.Normal;
                        cv.Invalidate();
                    }
                }

            bool isPrediction = (int)GrigliaUtils.cellaSelezionata.tipo == -2;
            GrigliaUtils.cellaSelezionata.Reset();
            GrigliaUtils.cellaSelezionata.tipo = TipoCella.CalcBench;
            GrigliaUtils.cellaSelezionata.Invalidate();
            if (isPrediction)
                OrderPredictionCells();

            GrigliaUtils.cellaSelezionata.LongClickable = true;
            OperationController.AddOperationOnHistory(OperationType.SetBench, cur, prev);
        }

        /// <summary>
        /// Makes the selected cell the Media cell. Unlike the other bench setters, replace demotes
        /// only existing Media cells, so a text, symbol or calc bench can exist next to it.
        /// </summary>
        public void SetMediaBench(bool replace)
        {
            Cell prev = null;
            Cell cur = null;
            cur = GrigliaUtils.cellaSelezionata.toSerializable();

            if (replace)
                foreach (CellaView cv in griglia.viewCelle)
                {
                    if (cv.tipo == TipoCella.Media)
                    {
                        prev = cv.toSerializable();
                        cv.tipo = TipoCella.Normal;
                        cv.Invalidate();
                    }
                }

            bool isPrediction = (int)GrigliaUtils.cellaSelezionata.tipo == -2;
            GrigliaUtils.cellaSelezionata.Reset();
            GrigliaUtils.cellaSelezionata.tipo = TipoCella.Media;
            GrigliaUtils.cellaSelezionata.Invalidate();
            if (isPrediction)
                OrderPredictionCells();

            GrigliaUtils.cellaSelezionata.LongClickable = false;
            OperationController.AddOperationOnHistory(OperationType.SetBench, cur, prev);
        }

        /// <summary>
        /// Turns the selected cell into a Normal cell with no replace step; prev is always null in
        /// its history entry.
        /// </summary>
        public void SetNormal()
        {
            Cell prev = null;
            Cell cur = null;
            cur = GrigliaUtils.cellaSelezionata.toSerializable();

            bool isPrediction = false;
            if ((int)GrigliaUtils.cellaSelezionata.tipo == -2)
                isPrediction = true;

            GrigliaUtils.cellaSelezionata.Reset();
            GrigliaUtils.cellaSelezionata.tipo = TipoCella.Normal;
            GrigliaUtils.cellaSelezionata.Invalidate();
            if (isPrediction)
                OrderPredictionCells();

            GrigliaUtils.cellaSelezionata.LongClickable = false;
            OperationController.AddOperationOnHistory(OperationType.SetBench, cur, prev);
        }

        /// <summary>
        /// Sets the type to the value -1, which has no named TipoCella member here, after a Reset.
        /// Prediction cells are renumbered when the cell was one of them.
        /// </summary>
        public void SetLiveView()
        {
            Cell prev = null;
            Cell cur = null;
            cur = GrigliaUtils.cellaSelezionata.toSerializable();

            bool isPrediction = (int)GrigliaUtils.cellaSelezionata.tipo == -2;
            GrigliaUtils.cellaSelezionata.Reset();
            GrigliaUtils.cellaSelezionata.tipo = (TipoCella)(-1);
            GrigliaUtils.cellaSelezionata.Invalidate();
            if (isPrediction)
                OrderPredictionCells();

            GrigliaUtils.cellaSelezionata.LongClickable = false;
            OperationController.AddOperationOnHistory(OperationType.SetBench, cur, prev);
        }

        /// <summary>
        /// Turns the selected cell into a prediction cell (tipo -2, the value the other setters
        /// test for). It puts the text at the bottom and applies the style found by the name
        /// "Prediction".
        /// </summary>
        public void SetPrediction()
        {
            Cell prev = null;
            Cell cur = null;

            cur = GrigliaUtils.cellaSelezionata.toSerializable();

            GrigliaUtils.cellaSelezionata.Reset();

            GrigliaUtils.cellaSelezionata.posizioneTesto = Position.BottomSquare;

            GrigliaUtils.cellaSelezionata.tipo = (TipoCella)(-2);

            GrigliaUtils.cellaSelezionata.stilePredefinito = DialogUtils.getIdStileByNome("Prediction");

            // Renumbering runs before Invalidate, so the cell is drawn with the IdPrediction it
            // gets from the sort.
            OrderPredictionCells();

            GrigliaUtils.cellaSelezionata.Invalidate();

            GrigliaUtils.cellaSelezionata.LongClickable = false;

            OperationController.AddOperationOnHistory(OperationType.SetBench, cur, prev);
        }

        /// <summary>
        /// Gives every prediction cell an IdPrediction from 0 upward, in order of the top
        /// coordinate of Primo and then its X.
        /// </summary>
        public void OrderPredictionCells()
        {
            // Si ordinano le celle di predizione in base alla loro posizione a Y e poi posizione a X nella griglia,
            // per assegnar loro un ID che le identifichi nella griglia della predizione

            CellaView tempo;

            // Each of the two passes below compares every pair, so a pass makes n² comparisons.
            CellaView[] vector = griglia.GetOnlyPredictionCells();

            for (int i = 0; i < vector.Length; i++)
            {
                // This full i-by-k exchange leaves the array in ascending Y order. For example,
                // [A(Y1,X5), B(Y0,X3), C(Y1,X2)] becomes [B, A, C].
                for (int k = 0; k < vector.Length; k++)
                    if (vector[i].Primo.Y < vector[k].Primo.Y)
                    {
                        tempo = vector[i];
                        vector[i] = vector[k];
                        vector[k] = tempo;
                    }
            }
            for (int i = 0; i < vector.Length; i++)
            {
                // Swaps happen only between equal-Y cells, which sit next to each other after the
                // first pass, so each row is sorted by X. In the example, i=2 swaps C with A,
                // giving [B, C, A] and the IDs B=0, C=1, A=2.
                for (int k = 0; k < vector.Length; k++)
                    if (vector[i].Primo.Y == vector[k].Primo.Y && vector[i].Primo.X < vector[k].Primo.X)
                    {
                        tempo = vector[i];
                        vector[i] = vector[k];
                        vector[k] = tempo;
                    }
            }

            for (int i = 0; i < vector.Length; i++)
            {
                vector[i].IdPrediction = i;
                vector[i].Invalidate();
            }
        }

        /// <summary>
        /// Runs when a started activity returns. It forces the grid to redraw, recomputes the size
        /// ratio and, after a successful background pick, copies the chosen background into the
        /// griglia model.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // primoDisegno is set before Invalidate for every result, also when the result is
                // canceled.
                GrigliaUtils.grigliaViewAttuale.primoDisegno = true;

                GrigliaUtils.grigliaViewAttuale.Invalidate();

                // The ratio is the grid height divided by 100, so an 800 px grid gives 8.0.
                DialogUtils.rapportoDimensioni = GrigliaUtils.grigliaViewAttuale.LayoutParameters.Height / 100.0f;

                // SfondoId comes from the static import of SfondoGrigliaActivity; only an Ok
                // result for that request changes the stored background.
                if (requestCode == SfondoId && resultCode == Result.Ok)
                {
                    GrigliaUtils.grigliaViewAttuale.primoDisegno = true;

                    // Draw is called directly on a new Canvas with primoDisegno set, before
                    // estendi and sfondoPath are read back from the view below.
                    GrigliaUtils.grigliaViewAttuale.Draw(new Canvas());

                    // The view's extend flag and background path are written into the griglia
                    // model, which keeps them apart from the view.
                    griglia.backgroundExtend = GrigliaUtils.grigliaViewAttuale.estendi;
                    griglia.pathBackground = GrigliaUtils.grigliaViewAttuale.sfondoPath;
                }
                else if (resultCode == Result.Canceled)
                {
                    // Non succede nulla
                }

                if (GrigliaUtils.cellaSelezionata != null)
                {
                    // The selected cell, when there is one, is also marked for a first draw and
                    // invalidated.
                    GrigliaUtils.cellaSelezionata.primoDisegno = true;
                    GrigliaUtils.cellaSelezionata.Invalidate();
                }
            }
            catch (Exception e)
            {
                // An exception is logged through SaveError with its message and Data and is not
                // rethrown.
                DialogUtils.SaveError("GrigliaActivity OnActivityResult", e.Message + "\n" + e.Data);
            }

        }
    }
}
