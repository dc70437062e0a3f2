/*
 * Builds the views for one grid in two ways. CaricaGrigliaInTask copies a serialized Grid into a
 * GrigliaView: it resets the view, builds one positioned CellaView per cell, and only then
 * attaches them. If the grid is null, it shows a single full-size image instead.
 * RicaricaGrigliaInTask rebuilds an existing view's cells through
 * GrigliaView.creaCelle/inserisciCelle. Both tasks read the parent activity's selectionHistory to
 * mark the selected cell. Both wire clicks on Salta cells to parent.performCellClick.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Base;
using Java.Security;
//using static Android.Widget.GridLayout;
using System.Collections.Generic;

using System.Threading.Tasks;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Runs its three steps in order on the UI thread. The async lambda awaits RunInBackground, but
    /// that method contains no await, so the cell building also runs on the UI thread.
    /// </summary>
    public class CaricaGrigliaInTask
    {
        CreaStrutturaActivity parent;
        string nome;
        int ID;
        GrigliaView gv;
        Grid griglia;
        /// <summary>
        /// ID of the clicked cell that this grid opens from; it is stored in
        /// gv.IdCellaCorrispondente.
        /// </summary>
        int clicked;
        /// <summary>
        /// Created only when griglia is null. It is added to the view only when ID is 10003 or
        /// 10004.
        /// </summary>
        ImageView imgSpecialJump;
        /// <summary>
        /// Filled by RunInBackground and read by OnPostExecute, so the order of calls matters.
        /// </summary>
        List<CellaView> celleCreate = new List<CellaView>();

        public CaricaGrigliaInTask(CreaStrutturaActivity pcontext, int ID, string nome, Grid g, GrigliaView gv, int IDcellaCliccata)
        {
            this.parent = pcontext;
            this.ID = ID;
            this.nome = nome;
            this.griglia = g;
            this.gv = gv;
            this.clicked = IDcellaCliccata;
        }

        public void Execute()
        {
            parent.RunOnUiThread(async () =>
            {
                OnPreExecute();
                // OnPreExecute may have tried to create the view and failed; the later steps all
                // dereference gv, so they are skipped.
                if (gv == null)
                    return;
                await RunInBackground();
                OnPostExecute(0);
            });
        }

        protected void OnPreExecute()
        {
            // With no view supplied, the parent creates an empty one for this ID, name and clicked
            // cell.
            if (gv == null)
                gv = parent.AggiungiGrigliaVuota(ID, nome, clicked);

            if (gv == null)
                return;

            // Clears views left from an earlier load before the id and background are reset.
            gv.RemoveAllViews();

            gv.Id = ID;
            gv.IdCellaCorrispondente = clicked;
            // The background path is reset to empty, so a grid without a background image does not
            // keep the previous one.
            gv.sfondoPath = "";

            if (griglia != null)
            {
                gv.backColor1 = new Color(griglia.backColor);
                if (griglia.pathBackground != "" && griglia.pathBackground != null)
                {
                    gv.sfondoPath = GrigliaUtils.pathStrutture + "/Griglie/" + griglia.name + "/Immagini/" + griglia.pathBackground;
                    gv.estendi = griglia.backgroundExtend;
                    gv.mantieniProporzioni = griglia.backgroundProportion;
                    gv.primoDisegno = true;
                }
            }
        }

        /// <summary>
        /// Works out each cell's size and position from the view's layout width and height. Integer
        /// cell sizes are used, and the rounding remainder is spread out.
        /// </summary>
        protected async Task RunInBackground(params int[] o)
        {
            if (griglia != null)
            {
                if (griglia.haSalta())
                {
                    gv.comando = griglia.getSalto();

                    gv.Click += delegate
                    {
                        parent.performGrigliaClick(griglia.name);
                    };
                }

                // A null history entry at the current parent level means the whole grid is
                // selected rather than one of its cells.
                if (parent.selectionHistory.Count > parent.PadreAttuale + 1)
                {
                    if (parent.selectionHistory[parent.PadreAttuale] == null)
                    {
                        gv.Selected = true;
                    }
                }

                // Gives pixels per column and row. For example, a width of 101 over 4 columns
                // gives 25.25; the truncated size is 25, xrest is 101 - 100 = 1, and addWidth is
                // trunc(0.25 * 4) = 1.
                float rapportoW = (float)gv.LayoutParameters.Width / griglia.columns;
                float rapportoH = (float)gv.LayoutParameters.Height / griglia.rows;

                float xrest = gv.LayoutParameters.Width - (float)Math.Truncate(rapportoW) * griglia.columns;
                float yrest = gv.LayoutParameters.Height - (float)Math.Truncate(rapportoH) * griglia.rows;

                int addWidth = (int)Math.Truncate((rapportoW - Math.Truncate(rapportoW)) * griglia.columns);
                int addHeight = (int)Math.Truncate((rapportoH - Math.Truncate(rapportoH)) * griglia.rows);

                foreach (Cell cell in griglia.cells)
                {
                    CellaView c = cell.SerializableCellaToCella(parent, griglia.name);
                    c.Selected = false;
                    // Width is span * trunc(rapportoW) plus addWidth only when the span covers all
                    // columns (integer division). With the numbers above, a cell across all 4
                    // columns gets 4 * 25 + 1 = 101, while a one-column cell gets 25 + 0 = 25.
                    // Height works the same way.
                    c.LayoutParameters = new ViewGroup.LayoutParams((c.Ultimo.X - c.Primo.X + 1) * (int)Math.Truncate(rapportoW) + addWidth * ((c.Ultimo.X - c.Primo.X + 1) / griglia.columns), (c.Ultimo.Y - c.Primo.Y + 1) * (int)Math.Truncate(rapportoH) + addHeight * ((c.Ultimo.Y - c.Primo.Y + 1) / griglia.rows));
                    c.cellaIn = CellaIn.Struttura;
                    c.coloreSelezionata = Color.Red;

                    // Each column step adds an equal share of the remainder. With the numbers
                    // above, a cell starting at column 2 gets X = 2 * (25 + 0.25) = 50.5.
                    c.SetX(c.Primo.X * ((float)Math.Truncate(rapportoW) + xrest / griglia.columns));
                    c.SetY(c.Primo.Y * ((float)Math.Truncate(rapportoH) + yrest / griglia.rows));

                    // Marks the cell whose ID matches the history entry for the current parent
                    // level, if that entry exists.
                    if (parent.selectionHistory.Count > parent.PadreAttuale + 1)
                    {
                        if (parent.selectionHistory[parent.PadreAttuale] != null)
                        {
                            if (c.ID == parent.selectionHistory[parent.PadreAttuale].ID)
                            {
                                c.Selected = true;
                            }
                        }
                    }

                    celleCreate.Add(c);
                }
            }
            else
            {
                if (gv != null)
                {
                    // A null grid gets a dark blue view holding one image that fills it.
                    gv.backColor1 = Color.DarkBlue;

                    imgSpecialJump = new ImageView(parent);
                    imgSpecialJump.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    // ID 10003 uses the saltaaprecedentebig drawable and ID 10004 uses
                    // saltaasuccessivabig; any other ID leaves the image empty.
                    if (ID == 10003)
                    {
                        imgSpecialJump.SetImageResource(Resource.Drawable.saltaaprecedentebig);
                    }
                    if (ID == 10004)
                    {
                        imgSpecialJump.SetImageResource(Resource.Drawable.saltaasuccessivabig);
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the prepared views in a single pass after clearing the grid view, then marks it
        /// loaded.
        /// </summary>
        public void OnPostExecute(int result)
        {
            if (gv == null)
                return;

            gv.RemoveAllViews();
            gv.Loaded = true;

            if (ID == 10003 || ID == 10004)
                gv.AddView(imgSpecialJump);

            foreach (CellaView cv in celleCreate)
            {
                gv.AddView(cv);

                // Only cells of type Salta react to a click, forwarding the cell and the grid name
                // to the parent.
                cv.Click += delegate
                {
                    if (cv.tipo == TipoCella.Salta)
                    {
                        if (cv != null)
                        {
                            parent.performCellClick(cv, griglia.name);
                        }
                    }
                };
            }
        }
    }

    /// <summary>
    /// Rebuilds the cells of an already shown grid on an AsyncTask. RunInBackground prepares the
    /// cell list, and OnPostExecute swaps it into the view.
    /// </summary>
    public class RicaricaGrigliaInTask : AsyncTask<int, int, int>
    {
        CreaStrutturaActivity parent;
        GrigliaView gv;
        Grid griglia;
        int index;

        List<CellaView> celleCreate = new List<CellaView>();

        public RicaricaGrigliaInTask(CreaStrutturaActivity pcontext, GrigliaView gv, Grid g, int indice)
        {
            this.parent = pcontext;
            this.griglia = g;
            this.gv = gv;
            this.index = indice;
        }

        protected override void OnPreExecute() { }

        protected override int RunInBackground(params int[] o)
        {
            // Cleared first, so the view shows no stale background when the grid has none.
            gv.sfondoPath = null;

            if (griglia != null)
            {
                gv.backColor1 = new Color(griglia.backColor);
                if (griglia.pathBackground != "" && griglia.pathBackground != null)
                {
                    gv.sfondoPath = GrigliaUtils.pathStrutture + "/Griglie/" + griglia.name + "/Immagini/" + griglia.pathBackground;
                    gv.primoDisegno = true;
                }

                if (griglia.haSalta())
                    gv.Clickable = true;

                // Cell sizing and placement are delegated to the view, using the grid's columns
                // and rows.
                celleCreate = gv.creaCelle(griglia.name, griglia.cells, griglia.columns, griglia.rows, parent);
                foreach (CellaView c in celleCreate)
                {
                    c.coloreSelezionata = Color.Red;
                    c.cellaIn = CellaIn.Struttura;

                    // Here the history is indexed by the constructor's indice, unlike
                    // CaricaGrigliaInTask, which uses the parent's PadreAttuale.
                    if (parent.selectionHistory.Count > index)
                    {
                        if (parent.selectionHistory[index] != null)
                        {
                            if (c.ID == parent.selectionHistory[index].ID)
                            {
                                c.Selected = true;
                                // The history entry is replaced by the newly built view, so later
                                // reads of the selection refer to the live cell rather than the
                                // discarded one.
                                parent.selectionHistory[index] = c;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        protected override void OnPostExecute(int result)
        {
            // Old cells are removed before inserisciCelle adds the new list, so each cell appears
            // once.
            gv.RemoveAllViews();

            gv.Loaded = true;
            gv.inserisciCelle(celleCreate);
            foreach (CellaView cv in celleCreate)
            {
                cv.Click += delegate
                {
                    if (cv.tipo == TipoCella.Salta)
                    {

                        if (cv != null)
                        {
                            parent.performCellClick(cv, griglia.name);
                        }
                    }
                };
            }
        }
    }
}
