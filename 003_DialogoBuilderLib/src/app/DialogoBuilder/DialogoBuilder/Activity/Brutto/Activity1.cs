/*
 * Switches the grid editor between its cell-editing and grid-editing toolbars and builds
 * predefined grid layouts. ChangeButtons picks which button groups are visible from whether a cell
 * is selected, and ChangeButtonFromType then enables or greys modCont, stile and opzioni according
 * to the selected cell's type. The layout buttons ask for confirmation when the grid already holds
 * cells, then go through CreatePredefinedGrid. That method records a history entry when asked,
 * rebuilds an empty grid with arrangeGrid, and hands it to a PredefiniteTask that creates the
 * cells. arrangeGrid also resets the static selection state in Base.GrigliaUtils that
 * ChangeButtons reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
//using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Speech.Tts;
using Base;
using Android.Database;
using Android.Provider;
//using EyeTechDroid;
using Path = System.IO.Path;

namespace DialogoBuilderLib
{
    public partial class GrigliaActivity : IGrigliaActivity, View.IOnTouchListener
    {
        /// <summary>
        /// Reads the type of Base.GrigliaUtils.cellaSelezionata and returns without changes when no
        /// single cell is selected. A disabled button is both made non-clickable and given grey
        /// text, so the two settings are always changed together.
        /// </summary>
        public void ChangeButtonFromType()
        {
            if (Base.GrigliaUtils.cellaSelezionata == null) { return; }
            TipoCella t = Base.GrigliaUtils.cellaSelezionata.tipo;

            switch (t)
            {
                // Free cell: all three buttons are enabled, and modCont is labelled as the
                // properties editor.
                case TipoCella.libera:
                    {
                        modCont.Text = this.Resources.GetString(Resource.String.btnEditProperties);
                        modCont.Clickable = true;
                        modCont.SetTextColor(Android.Graphics.Color.Black);
                        stile.Clickable = true;
                        stile.SetTextColor(Android.Graphics.Color.Black);
                        opzioni.Clickable = true;
                        opzioni.SetTextColor(Android.Graphics.Color.Black);
                        break;
                    }
                // All three buttons are disabled, and modCont keeps whatever text it last had.
                case TipoCella.dallaCartella:
                    {
                        modCont.Clickable = false;
                        modCont.SetTextColor(Android.Graphics.Color.Gray);
                        stile.Clickable = false;
                        stile.SetTextColor(Android.Graphics.Color.Gray);
                        opzioni.Clickable = false;
                        opzioni.SetTextColor(Android.Graphics.Color.Gray);
                        break;
                    }
                // Same as a free cell, except that modCont is labelled for editing contents
                // instead of properties.
                case TipoCella.dalMicrofono:
                    {
                        modCont.Text = this.Resources.GetString(Resource.String.btnEditContents);
                        modCont.Clickable = true;
                        modCont.SetTextColor(Android.Graphics.Color.Black);
                        stile.Clickable = true;
                        stile.SetTextColor(Android.Graphics.Color.Black);
                        opzioni.Clickable = true;
                        opzioni.SetTextColor(Android.Graphics.Color.Black);
                        break;
                    }
                // These three types share one branch: modCont is enabled as the properties editor
                // and stile is greyed. opzioni is not set here, so it keeps the state an earlier
                // call left it in.
                case TipoCella.vocaleTTSAndroid:
                case TipoCella.testoEvidenziato:
                case TipoCella.audioDaFile:
                    {
                        modCont.Text = this.Resources.GetString(Resource.String.btnEditProperties);
                        modCont.Clickable = true;
                        modCont.SetTextColor(Android.Graphics.Color.Black);
                        stile.Clickable = false;
                        stile.SetTextColor(Android.Graphics.Color.Gray);
                        break;
                    }
                // Every button is disabled, even though modCont still gets its properties label.
                case TipoCella.navigazione:
                    {
                        modCont.Text = this.Resources.GetString(Resource.String.btnEditProperties);
                        modCont.Clickable = false;
                        modCont.SetTextColor(Android.Graphics.Color.Gray);
                        stile.Clickable = false;
                        stile.SetTextColor(Android.Graphics.Color.Gray);
                        opzioni.Clickable = false;
                        opzioni.SetTextColor(Android.Graphics.Color.Gray);
                        break;
                    }
                // Any other type leaves all three buttons exactly as they were.
                default:
                    break;
            }
        }

        /// <summary>
        /// With cellIsSelected true, the grid-level controls are hidden and the single-cell
        /// controls are shown. With false, the reverse happens, unless the state is
        /// permDisableButtonMode. In that mode visibility is left alone and most controls are made
        /// non-clickable instead. The select-all toggle is refreshed in every case.
        /// </summary>
        public override void ChangeButtons(bool cellIsSelected)
        {
            // ripristino la modalità manuale
            if (griglia.primoZero != null)
            {
                // Invalidate forces primoZero to redraw, so it no longer shows the automatic look.
                griglia.primoZero.automatica = false;
                griglia.primoZero.Invalidate();
            }

            //SE SELEZIONA TUTTO ALLORA DESELEZIONA TUTTO
            if (Base.GrigliaUtils.celleSelezionate.Count == griglia.viewCelle.Count)
            {
                // The toggle offers deselection only when the selected count equals the number of
                // cell views: with 6 of 6 selected it shows deselect, with 5 of 6 it shows select.
                // An empty grid compares 0 with 0, so it also shows deselect.
                imgtutto.SetImageResource(Resource.Drawable.deselezionaTutto);
                lbltutto.Text = this.Resources.GetString(Resource.String.lblAllDesel);
            }
            else
            {
                imgtutto.SetImageResource(Resource.Drawable.selezionaTutto);
                lbltutto.Text = this.Resources.GetString(Resource.String.lblAllSel);
            }

            if (cellIsSelected)
            {
                // postDeleteGridMode is kept so that selecting a cell does not overwrite it with
                // cellSelected.
                if (Base.GrigliaUtils.state != ModalitàCreaGriglia.postDeleteGridMode)
                    Base.GrigliaUtils.state = ModalitàCreaGriglia.cellSelected;


                // Selecting a cell cancels automatic cell creation. It restores the creaCellaAut
                // background, re-enables creaCella and clears primoZero, which is why the null
                // check above is repeated before primoZero is used.
                if (Base.GrigliaUtils.cellaAutomatica)
                {
                    creaCellaAut.SetBackgroundResource(Resource.Drawable.buttondialog);
                    Base.GrigliaUtils.cellaAutomatica = false;
                    creaCella.Clickable = true;
                    creaCella.SetTextColor(Android.Graphics.Color.Black);
                    if (griglia.primoZero != null)
                    {
                        griglia.primoZero.automatica = false;
                        griglia.primoZero = null;
                    }
                }

                //i colori dei bottoni 
                //griglia
                ChangeButtonFromType();
                // Controls that act on the whole grid are hidden while a cell is selected: the row
                // and column plus and minus buttons, cell creation, background loading, commands
                // and paste-cell.
                line_righe_colonne.Visibility = ViewStates.Gone;
                colp.Visibility = ViewStates.Gone;
                colm.Visibility = ViewStates.Gone;
                rowp.Visibility = ViewStates.Gone;
                rowm.Visibility = ViewStates.Gone;

                ((RelativeLayout)creaCella.Parent).Visibility = ViewStates.Gone;
                ((RelativeLayout)creaCellaAut.Parent).Visibility = ViewStates.Gone;
                ((RelativeLayout)caricaSfondo.Parent).Visibility = ViewStates.Gone;
                ((RelativeLayout)comandi.Parent).Visibility = ViewStates.Gone;
                incollaCella.Visibility = ViewStates.Gone;

                ((RelativeLayout)stile.Parent).Visibility = ViewStates.Visible;
                ((RelativeLayout)tipo.Parent).Visibility = ViewStates.Visible;
                ((RelativeLayout)modifica.Parent).Visibility = ViewStates.Visible;
                ((RelativeLayout)elimina.Parent).Visibility = ViewStates.Visible;
                // Copy and cut appear only in cell mode.
                copia.Visibility = ViewStates.Visible;
                taglia.Visibility = ViewStates.Visible;

                // The same reset control resets the selected cell here and the whole grid in the
                // other branch.
                lblreset.Text = this.Resources.GetString(Resource.String.lblResetCell);
                ((RelativeLayout)modCont.Parent).Visibility = ViewStates.Visible;
                ((RelativeLayout)opzioni.Parent).Visibility = ViewStates.Visible;

                // Pasting contents into the cell is offered only when something is held in
                // GrigliaUtils.copiata.
                if (Base.GrigliaUtils.copiata != null)
                    incollaContenuti.Visibility = ViewStates.Visible;
                else
                    incollaContenuti.Visibility = ViewStates.Gone;
            }
            else
            {
                // se la selezione della cella è stata cancellata non mostro  i bottoni di modifica celle singole
                if (Base.GrigliaUtils.state != ModalitàCreaGriglia.permDisableButtonMode)
                {
                    // As in the selected branch, postDeleteGridMode is preserved, and any other
                    // state becomes noSelection.
                    if (Base.GrigliaUtils.state != ModalitàCreaGriglia.postDeleteGridMode)
                        Base.GrigliaUtils.state = ModalitàCreaGriglia.noSelection;

                    ((RelativeLayout)stile.Parent).Visibility = ViewStates.Gone;
                    ((RelativeLayout)tipo.Parent).Visibility = ViewStates.Gone;
                    ((RelativeLayout)modifica.Parent).Visibility = ViewStates.Gone;
                    ((RelativeLayout)elimina.Parent).Visibility = ViewStates.Gone;
                    copia.Visibility = ViewStates.Gone;
                    taglia.Visibility = ViewStates.Gone;

                    lblreset.Text = this.Resources.GetString(Resource.String.lblResetGrid);
                    ((RelativeLayout)modCont.Parent).Visibility = ViewStates.Gone;
                    ((RelativeLayout)opzioni.Parent).Visibility = ViewStates.Gone;

                    // Paste-contents is hidden in grid mode whether or not something has been
                    // copied.
                    incollaContenuti.Visibility = ViewStates.Gone;


                    //i colori dei bottoni 
                    //griglia
                    colp.Visibility = ViewStates.Visible;
                    colm.Visibility = ViewStates.Visible;
                    rowp.Visibility = ViewStates.Visible;
                    rowm.Visibility = ViewStates.Visible;

                    ((RelativeLayout)creaCella.Parent).Visibility = ViewStates.Visible;
                    ((RelativeLayout)creaCellaAut.Parent).Visibility = ViewStates.Visible;
                    // In grid mode the copied item can be pasted as a new cell instead, again only
                    // when copiata is set.
                    if (Base.GrigliaUtils.copiata != null)
                        incollaCella.Visibility = ViewStates.Visible;
                    else
                        incollaCella.Visibility = ViewStates.Gone;
                    ((RelativeLayout)caricaSfondo.Parent).Visibility = ViewStates.Visible;
                    ((RelativeLayout)comandi.Parent).Visibility = ViewStates.Visible;
                    line_righe_colonne.Visibility = ViewStates.Visible;
                }
                else
                {
                    // In permDisableButtonMode the visible controls are frozen rather than hidden.
                    // This method never sets the layout buttons, the navigation lines or save,
                    // rename and close back to clickable.
                    stile.Clickable = false;
                    tipo.Clickable = false;
                    elimina.Clickable = false;
                    copia.Clickable = false;
                    taglia.Clickable = false;
                    incollaContenuti.Clickable = false;
                    line_reset.Clickable = false;
                    modCont.Clickable = false;
                    opzioni.Clickable = false;
                    lineSelTutto.Clickable = false;
                    lineSelMultipla.Clickable = false;
                    line_indietro.Clickable = false;
                    line_salva.Clickable = false;
                    line_rinomina.Clickable = false;
                    line_chiudi.Clickable = false;

                    btn1x1.Clickable = false;
                    btn2x1.Clickable = false;
                    btn2x2.Clickable = false;
                    btn3x2.Clickable = false;
                    btn4x3.Clickable = false;
                    btn8x4.Clickable = false;
                    btn8x5.Clickable = false;
                }
            }
        }


        /// <summary>
        /// Rebuilds a predefined layout without adding a history entry. ctx is not used here.
        /// </summary>
        public void RepeatPredefinedGrid(GrigliaView grigliaView, Context ctx, int x, int y)
        {
            // 3x2 and 4x3 need the same non-default sizes their buttons use, so the layout matches
            // the original. 3x2 takes 18 columns and 4x3 takes 13 rows. Every other size uses
            // righeIniziali and colonneIniziali.
            if ((x == 3 && y == 2) || (x == 4 && y == 3))
            {
                if (x == 3 && y == 2)
                {
                    CreatePredefinedGrid(grigliaView, righeIniziali, 18, 3, 2, false);
                }
                if (x == 4 && y == 3)
                {
                    CreatePredefinedGrid(grigliaView, 13, colonneIniziali, 4, 3, false);
                }
            }
            else
            {
                CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, x, y, false);
            }
        }
        /// <summary>
        /// Replaces griglia with a new, empty Grid and clears the view. Any earlier Grid is
        /// dropped, so callers that need the old one must use it before calling this.
        /// </summary>
        public void arrangeGrid(GrigliaView grigliaView, int rowsOfGrid, int columnsOfGrid)
        {
            grigliaView.RemoveAllViews();

            int width = grigliaView.LayoutParameters.Width;
            int height = grigliaView.LayoutParameters.Height;
            griglia = new Grid();
            griglia.grigliaVuota = new Quadro(rowsOfGrid, columnsOfGrid);
            griglia.name = nomeGriglia;
            // Two units per row are taken off the height and two per column off the width. For
            // example, a height of 600 with 6 rows passes 588, and a width of 400 with 8 columns
            // passes 384.
            griglia.Inizializza(rowsOfGrid, columnsOfGrid, grigliaView, height - 2 * rowsOfGrid, width - 2 * columnsOfGrid, this);

            // The new empty list makes the select-all comparison and the "grid has cells" checks
            // in the layout buttons see an empty grid.
            griglia.viewCelle = new List<CellaView>();
            // These are static fields, so this clears the selection, automatic mode and temporary
            // state for all code that reads Base.GrigliaUtils, not just this activity.
            Base.GrigliaUtils.grigliaViewAttuale = grigliaView;
            Base.GrigliaUtils.celleVuoteSelezionate = new List<CellaVuotaView>();
            Base.GrigliaUtils.cellaAutomatica = false;
            Base.GrigliaUtils.cellaSelezionata = null;
            GrigliaUtils.parent = this;
            Base.GrigliaUtils.parent = this;
            Base.GrigliaUtils.tmp = null;


            // RIPRISTINO IL TUTTO
            if (Base.GrigliaUtils.state != ModalitàCreaGriglia.noSelection)
            {
                // ChangeButtons runs only when the state is not already noSelection. The state is
                // then forced to noSelection, which also overrides postDeleteGridMode and
                // permDisableButtonMode, two states that ChangeButtons itself preserves.
                ChangeButtons(false);
                Base.GrigliaUtils.state = ModalitàCreaGriglia.noSelection;
            }
        }

        /// <summary>
        /// The history entry is added before arrangeGrid runs, so it captures the outgoing griglia
        /// together with the requested cell counts. If it ran afterwards, it would record the new
        /// empty grid.
        /// </summary>
        public void CreatePredefinedGrid(GrigliaView grigliaView, int rowsGrid, int columnsGrid, int numberOfHorizontalCells, int numberOfVerticalCells, bool saveOnHistory)
        {
            //aggiungo alla cronologia
            if (saveOnHistory)
                OperationController.AddOperationOnHistory(OperationType.changeGridOperation, griglia, new int[2] { numberOfHorizontalCells, numberOfVerticalCells });

            arrangeGrid(grigliaView, rowsGrid, columnsGrid);
            // The task gets the freshly created griglia, so it must be built after arrangeGrid.
            // The activity is passed for two parameters, and the cells are created by the task
            // rather than by this method.
            var predefiniteCellCreator = new PredefiniteTask(grigliaView, numberOfHorizontalCells, numberOfVerticalCells, griglia, this, this);
            predefiniteCellCreator.Execute();
        }

        /// <summary>
        /// Each handler is attached with +=. Calling this method twice would attach a second
        /// handler per button, so one tap would build the grid twice.
        /// </summary>
        public void PreparePredefinedGridsButtons(GrigliaView grigliaView)
        {
            btn1x1.Click += (a, b) =>
            {
                // griglia is read at click time, so the check looks at the grid current at that
                // moment, which arrangeGrid may have replaced since the handler was attached.
                if (griglia.viewCelle.Count > 0)
                {
                    DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
                    {
                        if (res == Result.Ok)
                        {
                            // Only Result.Ok rebuilds. Any other answer leaves the existing cells
                            // untouched.
                            CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 1, 1, true);
                        }
                    }, this);
                }
                else
                    CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 1, 1, true);
            };

            btn2x1.Click += (a, b) =>
            {
                if (griglia.viewCelle.Count > 0)
                {
                    DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
                    {
                        if (res == Result.Ok)
                        {
                            CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 2, 1, true);
                        }
                    }, this);
                }
                else
                    CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 2, 1, true);
            };

            btn2x2.Click += (a, b) =>
            {
                if (griglia.viewCelle.Count > 0)
                {
                    DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
                    {
                        if (res == Result.Ok)
                        {
                            CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 2, 2, true);
                        }
                    }, this);
                }
                else
                    CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 2, 2, true);
            };

            btn3x2.Click += (a, b) =>
            {
                if (griglia.viewCelle.Count > 0)
                {
                    DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
                    {
                        if (res == Result.Ok)
                        {
                            // The 3x2 layout overrides the column count with 18 instead of
                            // colonneIniziali.
                            CreatePredefinedGrid(grigliaView, righeIniziali, 18, 3, 2, true);
                        }
                    }, this);
                }
                else
                    CreatePredefinedGrid(grigliaView, righeIniziali, 18, 3, 2, true);
            };

            btn4x3.Click += (a, b) =>
            {
                if (griglia.viewCelle.Count > 0)
                {
                    DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
                    {
                        if (res == Result.Ok)
                        {
                            // The 4x3 layout overrides the row count with 13 instead of
                            // righeIniziali.
                            CreatePredefinedGrid(grigliaView, 13, colonneIniziali, 4, 3, true);
                        }
                    }, this);
                }
                else
                    CreatePredefinedGrid(grigliaView, 13, colonneIniziali, 4, 3, true);
            };

            btn8x4.Click += (a, b) =>
            {
                if (griglia.viewCelle.Count > 0)
                {
                    DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
                    {
                        if (res == Result.Ok)
                        {
                            // The 8x4 and 8x5 layouts keep the initial row and column counts.
                            CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 8, 4, true);
                        }
                    }, this);
                }
                else
                    CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 8, 4, true);
            };

            btn8x5.Click += (a, b) =>
            {
                if (griglia.viewCelle.Count > 0)
                {
                    DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
                    {
                        if (res == Result.Ok)
                        {
                            CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 8, 5, true);
                        }
                    }, this);
                }
                else
                    CreatePredefinedGrid(grigliaView, righeIniziali, colonneIniziali, 8, 5, true);
            };
        }

        /// <summary>
        /// After confirmation, this rebuilds an empty grid at the initial size. Unlike the layout
        /// buttons, it starts no PredefiniteTask and adds no history entry, so the grid stays
        /// empty. The dialog uses ctx rather than the activity as its context.
        /// </summary>
        public void resetGriglia(GrigliaView r, Context ctx)
        {
            DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
            {
                if (res == Result.Ok)
                {
                    arrangeGrid(r, righeIniziali, colonneIniziali);
                }
            }, ctx);
        }
    }
}
