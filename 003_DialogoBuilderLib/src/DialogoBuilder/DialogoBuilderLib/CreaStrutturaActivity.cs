/*
 * Builds one preview entry for the structure editor and places it in the horizontal row of
 * ScrollView columns kept in anteprime. Each entry is a header row stacked above a GrigliaView of
 * dimWidth by dimHeight. PadreAttuale indexes the column holding the grid with the selected cell,
 * and the new entry normally goes into the column after it; a column is appended when none exists
 * yet. The ID picks the kind of entry: a grid index, the empty slot -1 (or 0 with no owning cell)
 * showing create and load tiles, or 10002, 10003 and 10004 for jump entries. The handlers wired
 * here share the selectionHistory, FiglioAttuale and doing fields, and write jump commands into
 * cells, saving and reloading the edited grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Graphics.Drawables;
using Android.Media;

using Base;
using DraveBex;
using Newtonsoft.Json;

namespace DialogoBuilderLib
{
    //IMPLEMENTAZIONE INTERFACCIA 
    public partial class CreaStrutturaActivity : DraveBex.ICreaStrutturaActivity
    {
        /// <summary>
        /// Returns the new GrigliaView, or null when the target column already shows an empty slot
        /// and this entry is an empty slot too. ID is an index into attuale.griglie, -1 for an
        /// empty slot, or 10002 to 10004 for jump entries. idCellaCorrispondente is the ID of the
        /// cell in the parent grid whose jump leads here, or -1 when there is none. anteprime must
        /// already hold the column at PadreAttuale, because its content is read on every path.
        /// </summary>
        public GrigliaView AggiungiGrigliaVuota(int ID, string nome, int idCellaCorrispondente)
        {

            GrigliaView nuovaGV = new GrigliaView(this);
            nuovaGV.anteprima = true;
            // The grid keeps the fixed preview size. The header added further down takes the rest
            // of the column height, which is anteprime[0] height minus dimHeight.
            nuovaGV.LayoutParameters = new RelativeLayout.LayoutParams(this.dimWidth, this.dimHeight);
            nuovaGV.Id = ID;
            nuovaGV.primoDisegno = true;
            // The touch handler reads this value back to find which cell of the parent grid the
            // grid scrolled into view belongs to.
            nuovaGV.IdCellaCorrispondente = idCellaCorrispondente;

            // All five tile containers are created before any branch. The handlers of the special
            // tile, home and previous capture one another, so every one must exist before any of
            // them is wired.
            LinearLayout lineCrea = new LinearLayout(this);
            LinearLayout lineCaricaGriglia = new LinearLayout(this);
            LinearLayout lineCaricaStruttura = new LinearLayout(this);
            LinearLayout lineHome = new LinearLayout(this);
            LinearLayout linePrecedente = new LinearLayout(this);

            // Empty-slot page: ID 0 with no owning cell, or ID -1, gets the dark blue page of
            // tiles. Inside this branch ID != 0 can only mean ID == -1.
            if ((ID == 0 && idCellaCorrispondente == -1) || ID == -1)
            {
                nuovaGV.backColor1 = Color.DarkBlue;

                // Each tile is 30% of the preview in both directions, and its icon is 25% wide by
                // 20% high, so the icon and its label fit inside the tile.
                lineCrea.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.30), (int)(this.dimHeight * 0.30));
                lineCaricaGriglia.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.30), (int)(this.dimHeight * 0.30));
                lineCaricaStruttura.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.30), (int)(this.dimHeight * 0.30));

                lineCrea.SetGravity(GravityFlags.Center);
                lineCrea.Orientation = Orientation.Vertical;
                lineCaricaGriglia.SetGravity(GravityFlags.Center);
                lineCaricaGriglia.Orientation = Orientation.Vertical;
                lineCaricaStruttura.SetGravity(GravityFlags.Center);
                lineCaricaStruttura.Orientation = Orientation.Vertical;

                ImageView iconaCrea = new ImageView(this);
                ImageView iconaCaricaGriglia = new ImageView(this);
                ImageView iconaCaricaStruttura = new ImageView(this);

                iconaCrea.LayoutParameters = new ViewGroup.LayoutParams((int)(this.dimWidth * 0.25), (int)(this.dimHeight * 0.20));
                iconaCaricaGriglia.LayoutParameters = new ViewGroup.LayoutParams((int)(this.dimWidth * 0.25), (int)(this.dimHeight * 0.20));
                iconaCaricaStruttura.LayoutParameters = new ViewGroup.LayoutParams((int)(this.dimWidth * 0.25), (int)(this.dimHeight * 0.20));

                iconaCrea.SetImageResource(Resource.Drawable.creaGriglia);
                iconaCaricaGriglia.SetImageResource(Resource.Drawable.caricaGriglia);
                iconaCaricaStruttura.SetImageResource(Resource.Drawable.caricastruttura);

                TextView lblCrea = new TextView(this);
                lblCrea.Gravity = GravityFlags.Center;
                lblCrea.Text = Resources.GetString(Resource.String.vCreateGrid);
                lblCrea.SetTextColor(Color.White);

                TextView lblCaricaGriglia = new TextView(this);
                lblCaricaGriglia.Gravity = GravityFlags.Center;
                lblCaricaGriglia.Text = Resources.GetString(Resource.String.cmdJumpGrid);
                lblCaricaGriglia.SetTextColor(Color.White);

                TextView lblCaricaStruttura = new TextView(this);
                lblCaricaStruttura.Gravity = GravityFlags.Center;
                lblCaricaStruttura.Text = Resources.GetString(Resource.String.cmdJumpStruct);
                lblCaricaStruttura.SetTextColor(Color.White);

                DialogUtils.InitializeHeadFont(lblCrea, DialogUtils.dm.WidthPixels);
                DialogUtils.InitializeHeadFont(lblCaricaGriglia, DialogUtils.dm.WidthPixels);
                DialogUtils.InitializeHeadFont(lblCaricaStruttura, DialogUtils.dm.WidthPixels);

                lineCrea.AddView(iconaCrea);
                lineCrea.AddView(lblCrea);
                lineCaricaGriglia.AddView(iconaCaricaGriglia);
                lineCaricaGriglia.AddView(lblCaricaGriglia);
                lineCaricaStruttura.AddView(iconaCaricaStruttura);
                lineCaricaStruttura.AddView(lblCaricaStruttura);

                nuovaGV.AddView(lineCrea);
                nuovaGV.AddView(lineCaricaGriglia);
                nuovaGV.AddView(lineCaricaStruttura);

                // Tiles are placed by SetX and SetY on the GrigliaView, and every position uses
                // lineCrea's width because all tiles share it. Example: dimWidth 1000 gives a tile
                // width of 300, so create sits at x 350 and 5% down. Load grid sits at x 100 and
                // load structure at x 600, both at 35% of the height.
                lineCrea.SetX(this.dimWidth / 2 - lineCrea.LayoutParameters.Width / 2);
                lineCrea.SetY(this.dimHeight * 0.05f);
                lineCaricaGriglia.SetX(this.dimWidth / 4 - lineCrea.LayoutParameters.Width / 2);
                lineCaricaGriglia.SetY(this.dimHeight * 0.35f);
                lineCaricaStruttura.SetX(this.dimWidth * 3 / 4 - lineCrea.LayoutParameters.Width / 2);
                lineCaricaStruttura.SetY(this.dimHeight * 0.35f);

                // Only the -1 slot, reached from a cell in the parent column, gets the fast-jump
                // toggle at 65% height. Its home and previous tiles sit at 20% height in the same
                // side positions as the load tiles, and they start hidden.
                if (ID != 0)
                {
                    LinearLayout lineSpeciale = new LinearLayout(this);
                    lineSpeciale.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.30), (int)(this.dimHeight * 0.30));
                    lineSpeciale.SetGravity(GravityFlags.Center);
                    lineSpeciale.Orientation = Orientation.Vertical;

                    ImageView iconaSpeciale = new ImageView(this);
                    iconaSpeciale.LayoutParameters = new ViewGroup.LayoutParams((int)(this.dimWidth * 0.25), (int)(this.dimHeight * 0.20));
                    iconaSpeciale.SetImageResource(Resource.Drawable.saltirapidi);
                    TextView lblSpeciale = new TextView(this);
                    lblSpeciale.Gravity = GravityFlags.Center;
                    lblSpeciale.Text = Resources.GetString(Resource.String.vFastJumps);
                    lblSpeciale.SetTextColor(Color.White);

                    DialogUtils.InitializeHeadFont(lblSpeciale, DialogUtils.dm.WidthPixels);
                    lineSpeciale.AddView(iconaSpeciale);
                    lineSpeciale.AddView(lblSpeciale);
                    nuovaGV.AddView(lineSpeciale);
                    lineSpeciale.SetX(this.dimWidth / 2 - lineCrea.LayoutParameters.Width / 2);
                    lineSpeciale.SetY(this.dimHeight * 0.65f);

                    // Swaps the two tile sets. lineHome's visibility tells which set is showing:
                    // while it is hidden the three normal tiles are hidden and home and previous
                    // are shown, and the other way round. The label changes each time to name the
                    // set that the next tap will bring back.
                    lineSpeciale.Click += delegate
                    {
                        if (lineHome.Visibility == ViewStates.Invisible)
                        {
                            lineCrea.Visibility = ViewStates.Invisible;
                            lineCaricaGriglia.Visibility = ViewStates.Invisible;
                            lineCaricaStruttura.Visibility = ViewStates.Invisible;

                            lineHome.Visibility = ViewStates.Visible;
                            linePrecedente.Visibility = ViewStates.Visible;
                            lblSpeciale.Text = Resources.GetString(Resource.String.vNormalJumps);
                        }
                        else
                        {
                            lineCrea.Visibility = ViewStates.Visible;
                            lineCaricaGriglia.Visibility = ViewStates.Visible;
                            lineCaricaStruttura.Visibility = ViewStates.Visible;

                            lineHome.Visibility = ViewStates.Invisible;
                            linePrecedente.Visibility = ViewStates.Invisible;
                            lblSpeciale.Text = Resources.GetString(Resource.String.vFastJumps);
                        }
                    };

                    lineHome.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.30), (int)(this.dimHeight * 0.30));
                    lineHome.SetGravity(GravityFlags.Center);
                    lineHome.Orientation = Orientation.Vertical;

                    ImageView iconaHome = new ImageView(this);
                    iconaHome.LayoutParameters = new ViewGroup.LayoutParams((int)(this.dimWidth * 0.25), (int)(this.dimHeight * 0.20));
                    iconaHome.SetImageResource(Resource.Drawable.saltaahome);

                    TextView lblHome = new TextView(this);
                    lblHome.Gravity = GravityFlags.Center;
                    lblHome.Text = Resources.GetString(Resource.String.lblHome);
                    lblHome.SetTextColor(Color.White);

                    DialogUtils.InitializeHeadFont(lblHome, DialogUtils.dm.WidthPixels);

                    lineHome.AddView(iconaHome);
                    lineHome.AddView(lblHome);
                    nuovaGV.AddView(lineHome);
                    lineHome.SetX(this.dimWidth * 3 / 4 - lineCrea.LayoutParameters.Width / 2);
                    lineHome.SetY(this.dimHeight * 0.20f);

                    // Makes the selected parent cell jump home. The command is written both to the
                    // live cell in selectionHistory and to the matching cell of the stored grid in
                    // attuale.griglie, so the edit survives the save and reload that follow.
                    lineHome.Click += delegate
                    {
                        // The tap does nothing unless selectionHistory has an entry at
                        // PadreAttuale, that entry is non-null, and the cell it holds is selected.
                        if (selectionHistory.Count - 1 >= PadreAttuale)
                            if (selectionHistory[PadreAttuale] != null)
                                if (selectionHistory[PadreAttuale].Selected == true)
                                {
                                    int IDSaltoVeccho = FiglioAttuale;
                                    // A cell that already has a jump gets it replaced through
                                    // rimpiazzaSalto. A cell without one gets the jump appended to
                                    // its command list as a new command.
                                    if (selectionHistory[PadreAttuale].haSalta())
                                    {
                                        IDSaltoVeccho = this.attuale.IndexOf(selectionHistory[PadreAttuale].getSalto());
                                        selectionHistory[PadreAttuale].rimpiazzaSalto(new List<string> { "Salta a Home" });
                                    }
                                    else
                                    {
                                        selectionHistory[PadreAttuale].comandi.Add(new List<string> { "Salta a Home" });
                                    }
                                    //Salva Il cambiamento nella Griglia di origine
                                    GrigliaView padre = (GrigliaView)(((LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1));
                                    // The parent column's content is a LinearLayout of header and
                                    // grid pairs, so child 1 is its first grid. That grid's view
                                    // Id is used as its index in attuale.griglie.
                                    int gridIndex = padre.Id;

                                    // 10002 is the base entry's code. It is mapped to the index of
                                    // the grid whose name equals the structure's name.
                                    if (gridIndex == 10002)
                                        gridIndex = attuale.IndexOf(attuale.Name);
                                    // The stored grid holds its own CellaView objects, so the cell
                                    // is found again by ID. The break stops at the first cell with
                                    // that ID.
                                    foreach (CellaView btn in attuale.griglie[gridIndex].viewCelle)
                                    {
                                        if (btn.ID == selectionHistory[PadreAttuale].ID)
                                        {
                                            if (btn.haSalta())
                                                btn.rimpiazzaSalto(new List<string> { "Salta a Home" });
                                            else
                                                btn.comandi.Add(new List<string> { "Salta a Home" });
                                            break;
                                        }
                                    }

                                    // The edited grid is saved, then read back from
                                    // pathStrutture/Griglie/<name>/<name>.dgr. The loaded grid
                                    // replaces the entry in attuale.griglie, so later steps work
                                    // on what was actually stored.
                                    attuale.griglie[gridIndex].Salva();
                                    attuale.griglie[gridIndex] = Base.Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + attuale.griglie[gridIndex].name + "/" + attuale.griglie[gridIndex].name + ".dgr", this);

                                    //Seleziona di nuovo per aggiornare il fratello
                                    performCellClick(selectionHistory[PadreAttuale], attuale.griglie[gridIndex].name);
                                    // Both performCellClick calls take the same cell and the
                                    // reloaded grid's name. Per the comment above, this
                                    // reselection refreshes the neighbouring column.
                                    performCellClick(selectionHistory[PadreAttuale], attuale.griglie[gridIndex].name);
                                    // The home handler passes true as the second flag; the
                                    // previous-jump handler passes false.
                                    ImpostaBottoni(true, true);
                                }
                    };

                    linePrecedente.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.30), (int)(this.dimHeight * 0.30));
                    linePrecedente.SetGravity(GravityFlags.Center);
                    linePrecedente.Orientation = Orientation.Vertical;

                    ImageView iconaPrecedente = new ImageView(this);
                    iconaPrecedente.LayoutParameters = new ViewGroup.LayoutParams((int)(this.dimWidth * 0.25), (int)(this.dimHeight * 0.20));
                    iconaPrecedente.SetImageResource(Resource.Drawable.saltaaprecedente);

                    TextView lblPrecedente = new TextView(this);
                    lblPrecedente.Gravity = GravityFlags.Center;
                    lblPrecedente.Text = Resources.GetString(Resource.String.cmdJumpBack);
                    lblPrecedente.SetTextColor(Color.White);

                    DialogUtils.InitializeHeadFont(lblPrecedente, DialogUtils.dm.WidthPixels);

                    linePrecedente.AddView(iconaPrecedente);
                    linePrecedente.AddView(lblPrecedente);
                    nuovaGV.AddView(linePrecedente);
                    linePrecedente.SetX(this.dimWidth / 4 - lineCrea.LayoutParameters.Width / 2);
                    linePrecedente.SetY(this.dimHeight * 0.20f);

                    // Same steps as the home handler, with the jump-back command instead: the same
                    // guard, the write to the live and the stored cell, the save and reload, and
                    // the double reselection.
                    linePrecedente.Click += delegate
                    {
                        if (selectionHistory.Count - 1 >= PadreAttuale)
                            if (selectionHistory[PadreAttuale] != null)
                                if (selectionHistory[PadreAttuale].Selected == true)
                                {
                                    int IDSaltoVeccho = FiglioAttuale;
                                    if (selectionHistory[PadreAttuale].haSalta())
                                    {
                                        IDSaltoVeccho = this.attuale.IndexOf(selectionHistory[PadreAttuale].getSalto());
                                        selectionHistory[PadreAttuale].rimpiazzaSalto(new List<string> { "Salta a Precedente" });
                                    }
                                    else
                                    {
                                        selectionHistory[PadreAttuale].comandi.Add(new List<string> { "Salta a Precedente" });
                                    }
                                    //Salva Il cambiamento nella Griglia di origine
                                    GrigliaView padre = (GrigliaView)(((LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1));
                                    int gridIndex = padre.Id;
                                    if (gridIndex == 10002)
                                        gridIndex = attuale.IndexOf(attuale.Name);

                                    foreach (CellaView btn in attuale.griglie[gridIndex].viewCelle)
                                    {
                                        if (btn.ID == selectionHistory[PadreAttuale].ID)
                                        {
                                            if (btn.haSalta())
                                                btn.rimpiazzaSalto(new List<string> { "Salta a Precedente" });
                                            else
                                                btn.comandi.Add(new List<string> { "Salta a Precedente" });
                                            break;
                                        }
                                    }

                                    attuale.griglie[gridIndex].Salva();
                                    attuale.griglie[gridIndex] = Base.Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + attuale.griglie[gridIndex].name + "/" + attuale.griglie[gridIndex].name + ".dgr", this);

                                    //Seleziona di nuovo per aggiornare il fratello
                                    performCellClick(selectionHistory[PadreAttuale], attuale.griglie[gridIndex].name);
                                    performCellClick(selectionHistory[PadreAttuale], attuale.griglie[gridIndex].name);
                                    ImpostaBottoni(true, false);
                                }
                    };

                    // Home and previous stay hidden until the special tile is tapped.
                    lineHome.Visibility = ViewStates.Invisible;
                    linePrecedente.Visibility = ViewStates.Invisible;
                }

                // Create tile. On the ID 0 page it opens the grid editor for grid 0, using the
                // structure's name. On the -1 slot with a selected parent cell, it either asks for
                // a new grid name or, when FiglioAttuale points at an existing grid in the next
                // column, links the cell to that grid.
                lineCrea.Click += delegate
                {
                    if (ID == 0)
                    {
                        this.GoToGrigliaActivity(0, attuale.Name, 0);
                    }
                    else
                    {
                        if (selectionHistory.Count - 1 >= PadreAttuale)
                            if (selectionHistory[PadreAttuale] != null)
                                if (selectionHistory[PadreAttuale].Selected == true)
                                {
                                    // doing stops a second name dialog from opening. The first tap
                                    // shows ShowNomeGriglia and sets doing; a later tap while
                                    // doing is set only clears it and does nothing else.
                                    if (!doing)
                                    {
                                        // FiglioAttuale -1 means the entry last shown in the next
                                        // column is the empty slot, so a new grid is needed. Its
                                        // number is attuale.griglie.Count, one past the last
                                        // index.
                                        if (FiglioAttuale == -1)
                                        {
                                            ShowNomeGriglia(this, attuale.griglie.Count);
                                            doing = true;
                                        }
                                        else if (((GrigliaView)((LinearLayout)((ViewGroup)anteprime[PadreAttuale + 1]).GetChildAt(0)).FindViewById(FiglioAttuale)) != null)
                                        {
                                            // A view found under FiglioAttuale whose Id is not -1
                                            // is a real grid. The selected cell gets "Salta a
                                            // Griglia" with that grid's name, and the editor opens
                                            // on it with 1 as the last argument.
                                            if (((GrigliaView)((LinearLayout)((ViewGroup)anteprime[PadreAttuale + 1]).GetChildAt(0)).FindViewById(FiglioAttuale)).Id != -1)
                                            {
                                                int newGridID = ((GrigliaView)((LinearLayout)((ViewGroup)anteprime[PadreAttuale + 1]).GetChildAt(0)).FindViewById(FiglioAttuale)).Id;
                                                Base.Grid g = attuale.griglie[newGridID];

                                                if (selectionHistory.Count - 1 >= PadreAttuale)
                                                    if (selectionHistory[PadreAttuale] != null)
                                                    {
                                                        if (selectionHistory[PadreAttuale].haSalta())
                                                        {
                                                            selectionHistory[PadreAttuale].rimpiazzaSalto(new List<string> { "Salta a Griglia", g.name });
                                                        }
                                                        else
                                                            selectionHistory[PadreAttuale].comandi.Add(new List<string> { "Salta a Griglia", g.name });
                                                        // The editor opens only when the history entry at
                                                        // PadreAttuale is still there and non-null;
                                                        // otherwise the tap ends without opening it.
                                                        this.GoToGrigliaActivity(newGridID, g.name, 1);
                                                    }
                                            }
                                            else
                                            {
                                                // The view found is the empty placeholder, so a new
                                                // grid is named as in the -1 case.
                                                ShowNomeGriglia(this, attuale.griglie.Count);
                                                doing = true;
                                            }
                                        }
                                    }
                                    else doing = false;
                                }
                    }
                };

                // The load-grid and load-structure tiles both call ShowStruttura. The first flag
                // is false here and true for the structure tile. The second flag is false on the
                // ID 0 page and true on the -1 slot, which also requires a selected parent cell.
                lineCaricaGriglia.Click += delegate
                {
                    if (ID == 0)
                    {
                        this.ShowStruttura(this, false, false);
                    }
                    else
                    {
                        if (selectionHistory.Count - 1 >= PadreAttuale)
                            if (selectionHistory[PadreAttuale] != null)
                                if (selectionHistory[PadreAttuale].Selected == true)
                                {
                                    this.ShowStruttura(this, false, true);
                                }
                    }
                };

                lineCaricaStruttura.Click += delegate
                {
                    if (ID == 0)
                    {
                        this.ShowStruttura(this, true, false);
                    }
                    else
                    {
                        if (selectionHistory.Count - 1 >= PadreAttuale)
                            if (selectionHistory[PadreAttuale] != null)
                                if (selectionHistory[PadreAttuale].Selected == true)
                                {
                                    this.ShowStruttura(this, true, true);
                                }
                    }
                };
            }
            //TESTIERA
            
            LinearLayout testiera = new LinearLayout(this);
            // The header's height is the column height minus the preview height, read from
            // anteprime[0], so every header is as tall as the first column's header.
            testiera.LayoutParameters = new LinearLayout.LayoutParams(this.dimWidth, anteprime[0].LayoutParameters.Height - this.dimHeight);
            testiera.Orientation = Orientation.Horizontal;
            TextView lblTesto = new TextView(this);
            lblTesto.Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
            lblTesto.SetTextColor(Color.White);
            DialogUtils.InitializeHeadFont(lblTesto, (int)(DialogUtils.dm.WidthPixels * 1.2));
            lblTesto.SetPadding(0, 0, 0, 0);
            // Both branches give the label the full width. The grid and base entries below replace
            // this with 67% or 33% to make room for their print areas.
            if (ID == -1)
            {
                lblTesto.LayoutParameters = new LinearLayout.LayoutParams(this.dimWidth, anteprime[0].LayoutParameters.Height - this.dimHeight);
                testiera.AddView(lblTesto);
            }
            else
            {
                lblTesto.LayoutParameters = new ViewGroup.LayoutParams(this.dimWidth, anteprime[0].LayoutParameters.Height - this.dimHeight);
                testiera.AddView(lblTesto);
            }

            //Scroll
            LinearLayout scroll = new LinearLayout(this);
            if (PadreAttuale + 1 > anteprime.Count - 1)
            {
                ViewGroup.MarginLayoutParams paramsScroll = new ViewGroup.MarginLayoutParams((int)(scroll_cell.LayoutParameters.Width * 0.5 - line_vuotal_center.LayoutParameters.Width / 2), scroll_cell.LayoutParameters.Height);
                paramsScroll.SetMargins(line_vuotal_center.LayoutParameters.Width, 0, 0, 0);

                RelativeLayout.LayoutParams par = new RelativeLayout.LayoutParams(paramsScroll);
                par.AddRule(LayoutRules.RightOf, anteprime[anteprime.Count - 1].Id);
                ScrollView nuova = new ScrollView(this);
                nuova.LayoutParameters = par;
                // Column ids are 11 plus the count before the add, so the third column (count 2)
                // gets 13. RightOf uses the previous column's id, which chains the columns left to
                // right.
                nuova.Id = (11 + anteprime.Count);
                anteprime.Add(nuova);

                scroll.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
                scroll.Orientation = Orientation.Vertical;

                basecenter.AddView(nuova);
                // LiberaGriglia receives the column index six before the parent, which is negative
                // while there are fewer columns than that.
                LiberaGriglia(PadreAttuale - 6);
                // Handles drags on the new column. The event is forwarded to the ScrollView
                // itself, and scroll_cell is told not to intercept touches. Vertical drags
                // therefore scroll this column rather than being taken by the outer scroller.
                nuova.Touch += delegate (object sender, View.TouchEventArgs e) {
                    nuova.OnTouchEvent(e.Event);
                    scroll_cell.RequestDisallowInterceptTouchEvent(true);
                    //Controllo la Y d'arresto e metto tutte le CellaView di quella Griglia come selezionate
                    //Il controllo lo faccio dall'ista di origine e non da quella creata
                    if (e.Event.Action == MotionEventActions.Up)
                    {
                        // On release the column snaps to one entry. An entry matches when ScrollY
                        // lies between half a viewport above its header's top and half a viewport
                        // below its header's bottom. Example: viewport 400, header top 600, bottom
                        // 650: any ScrollY from 401 to 849 snaps to 600. Neighbouring ranges
                        // overlap, so the first match wins.
                        int y = nuova.ScrollY;
                        int _newID = -1;
                        LinearLayout secondary = (LinearLayout)((ViewGroup)nuova).GetChildAt(0);
                        // Headers sit at even indexes and each grid at the next odd index.
                        // Stopping at ChildCount - 1 keeps i + 1 inside the list.
                        for (int i = 0; i < secondary.ChildCount - 1; i += 2)
                        {
                            //Pongo su selezionato quello che è attivo
                            if (y > secondary.GetChildAt(i).Top - nuova.LayoutParameters.Height / 2 && y < secondary.GetChildAt(i).Bottom + nuova.LayoutParameters.Height / 2)
                            {
                                nuova.SmoothScrollTo(0, secondary.GetChildAt(i).Top);
                                _newID = ((GrigliaView)secondary.GetChildAt(i + 1)).IdCellaCorrispondente;
                                // FiglioAttuale takes the view id of the grid snapped into place,
                                // which the create tile then looks up in this column.
                                FiglioAttuale = secondary.GetChildAt(i + 1).Id;
                                break;
                            }
                        }

                        // _newID stays -1 when nothing matched or the grid has no owning cell, and
                        // then the parent grid's highlight is left as it was.
                        if (_newID != -1)
                        {
                            // The parent column's first grid is the one whose cells get
                            // highlighted. If it has not finished loading, the release changes
                            // nothing.
                            GrigliaView originalGrid = (GrigliaView)(((LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1));
                            //Controlla se è caricata
                            if (!originalGrid.Loaded)
                                return;
                            //Se no, vado avanti
                            if (_newID != -2)
                            {
                                // For a cell ID other than -2, the grid itself is unselected. Each
                                // cell that has a jump and carries that ID is marked storic and
                                // Selected and becomes selectionHistory[PadreAttuale]. Any other
                                // cell that is Selected or storic is cleared, and a cell is
                                // redrawn only when its state changes.
                                originalGrid.Selected = false;
                                for (int i = 0; i < originalGrid.ChildCount; i++)
                                {
                                    if (((CellaView)originalGrid.GetChildAt(i)).haSalta() && ((CellaView)originalGrid.GetChildAt(i)).ID == _newID)
                                    {
                                        if (!((CellaView)originalGrid.GetChildAt(i)).storic)
                                            ((CellaView)originalGrid.GetChildAt(i)).storic = true;
                                        if (!((CellaView)originalGrid.GetChildAt(i)).Selected)
                                        {
                                            ((CellaView)originalGrid.GetChildAt(i)).Selected = true;
                                            ((CellaView)originalGrid.GetChildAt(i)).Invalidate();
                                        }
                                        // An entry must already exist at PadreAttuale, because
                                        // assigning by index does not grow the list.
                                        selectionHistory[PadreAttuale] = (CellaView)originalGrid.GetChildAt(i);
                                    }
                                    else
                                    {
                                        if (((CellaView)originalGrid.GetChildAt(i)).Selected || ((CellaView)originalGrid.GetChildAt(i)).storic)
                                        {
                                            ((CellaView)originalGrid.GetChildAt(i)).storic = false;
                                            ((CellaView)originalGrid.GetChildAt(i)).Selected = false;
                                            ((CellaView)originalGrid.GetChildAt(i)).Invalidate();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // _newID -2 selects the whole parent grid instead of a cell. Its
                                // children are deselected and the history entry becomes null, so
                                // the tile handlers find no selected cell.
                                originalGrid.Selected = true;
                                for (int i = 0; i < originalGrid.ChildCount; i++)
                                    originalGrid.GetChildAt(i).Selected = false;
                                originalGrid.Invalidate();
                                selectionHistory[PadreAttuale] = null;
                            }
                        }
                    }
                    //Seleziono la View da aggiungere
                    else
                    {
                        // While the finger is still down, the same match runs without snapping and
                        // without touching FiglioAttuale or selectionHistory. The parent's cells
                        // are only highlighted, as a preview that the release then commits.
                        int y = nuova.ScrollY;
                        int _newID = -1;
                        LinearLayout secondary = (LinearLayout)((ViewGroup)nuova).GetChildAt(0);
                        for (int i = 0; i < secondary.ChildCount - 1; i += 2)
                        {
                            //Pongo su selezionato quello che è attivo
                            if (y > secondary.GetChildAt(i).Top - nuova.LayoutParameters.Height / 2 && y < secondary.GetChildAt(i).Bottom + nuova.LayoutParameters.Height / 2)
                            {
                                _newID = ((GrigliaView)secondary.GetChildAt(i + 1)).IdCellaCorrispondente;
                                break;
                            }
                        }

                        //Se è vuoto, non lo metto
                        if (_newID != -1)
                        {
                            GrigliaView originalGrid = (GrigliaView)(((LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1));
                            for (int i = 0; i < originalGrid.ChildCount - 1; i++)
                            {
                                if (((CellaView)originalGrid.GetChildAt(i)).haSalta() && ((CellaView)originalGrid.GetChildAt(i)).ID == _newID)
                                {
                                    if (!((CellaView)originalGrid.GetChildAt(i)).storic)
                                        ((CellaView)originalGrid.GetChildAt(i)).storic = true;
                                    if (!((CellaView)originalGrid.GetChildAt(i)).Selected)
                                    {
                                        ((CellaView)originalGrid.GetChildAt(i)).Selected = true;
                                        ((CellaView)originalGrid.GetChildAt(i)).Invalidate();
                                    }
                                }
                                else
                                {
                                    if (((CellaView)originalGrid.GetChildAt(i)).Selected || ((CellaView)originalGrid.GetChildAt(i)).storic)
                                    {
                                        ((CellaView)originalGrid.GetChildAt(i)).storic = false;
                                        ((CellaView)originalGrid.GetChildAt(i)).Selected = false;
                                        ((CellaView)originalGrid.GetChildAt(i)).Invalidate();
                                    }
                                }
                            }
                        }
                    }
                };
            }


            //Disegno

            //Se è una CellaView normale
            if (ID >= 0 && ID < 10002)
            {

                
                // Grid entry: the label takes 67% of the header width and the print area the
                // remaining 33%.
                lblTesto.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.67), anteprime[0].LayoutParameters.Height - this.dimHeight);
                // The structure's root grid, or an entry with no owning cell, is shown as level 0.
                // Any other entry takes the index of the last column, so four columns give level
                // 3.
                if (ID == attuale.IndexOf(attuale.Name) || idCellaCorrispondente == -1)
                {   
                    lblTesto.Text = Resources.GetString(Resource.String.vLevel) + " 0 - " + nome;
                }
                else
                {
                    lblTesto.Text = Resources.GetString(Resource.String.vLevel) + " " + (anteprime.Count-1).ToString() + " - " + nome;
                }

                LinearLayout stampaLayout = new LinearLayout(this);
                stampaLayout.Orientation = Orientation.Vertical;
                stampaLayout.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.33), anteprime[0].LayoutParameters.Height - this.dimHeight);
                stampaLayout.SetGravity(GravityFlags.Right);
                stampaLayout.SetVerticalGravity(GravityFlags.CenterVertical);
                LinearLayout subPrintLayout = new LinearLayout(this);
                subPrintLayout.Orientation = Orientation.Vertical;
                subPrintLayout.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
                subPrintLayout.SetGravity(GravityFlags.Center);
                subPrintLayout.SetVerticalGravity(GravityFlags.CenterVertical);
                // The print button is a square as tall as the header and starts invisible, so it
                // keeps its place in the header without showing.
                subPrintLayout.Visibility = ViewStates.Invisible;

                ImageView buttonStampa = new ImageView(this);
                buttonStampa.LayoutParameters = new ViewGroup.LayoutParams(anteprime[0].LayoutParameters.Height - this.dimHeight, anteprime[0].LayoutParameters.Height - this.dimHeight);
                buttonStampa.SetImageResource(Resource.Drawable.stampa);
                subPrintLayout.AddView(buttonStampa);
                stampaLayout.AddView(subPrintLayout);

                testiera.AddView(stampaLayout);

                buttonStampa.Click += delegate {
                    ShowStampaGriglia(ID, nuovaGV);
                };

                // The newest grid entry becomes FiglioAttuale. The create tile reads that value,
                // and the touch handler changes it later.
                FiglioAttuale = ID;
            }
            //Se è un salto alla base
            else
            {
                if (ID == -1)
                {
                    lblTesto.Text = Resources.GetString(Resource.String.vEmpty);
                    // FiglioAttuale -1 tells the create tile that the slot in view is empty.
                    FiglioAttuale = -1;
                }
                //Se è la base
                else
                {
                    if (ID == 10002)
                    {
                        // The base jump's preview takes the root grid's index as its view id,
                        // while ID stays 10002 for every check below. The header splits into 33%
                        // label, a 34% centred home icon and a 33% area with the hidden print
                        // button.
                        nuovaGV.Id = attuale.IndexOf(attuale.Name);
                        lblTesto.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.33), anteprime[0].LayoutParameters.Height - this.dimHeight);
                        lblTesto.Text = Resources.GetString(Resource.String.vLevel) + " 0 - " + nome;

                        LinearLayout stampaLayout = new LinearLayout(this);
                        stampaLayout.Orientation = Orientation.Vertical;
                        stampaLayout.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.34), anteprime[0].LayoutParameters.Height - this.dimHeight);
                        stampaLayout.SetGravity(GravityFlags.Center);
                        stampaLayout.SetVerticalGravity(GravityFlags.CenterVertical);

                        ImageView buttonStampa = new ImageView(this);
                        buttonStampa.LayoutParameters = new ViewGroup.LayoutParams(anteprime[0].LayoutParameters.Height - this.dimHeight, anteprime[0].LayoutParameters.Height - this.dimHeight);
                        buttonStampa.SetImageResource(Resource.Drawable.saltaahome);

                        stampaLayout.AddView(buttonStampa);


                        //Bottone per Stampare
                        LinearLayout stampaLayout2 = new LinearLayout(this);
                        stampaLayout2.Orientation = Orientation.Horizontal;
                        stampaLayout2.LayoutParameters = new LinearLayout.LayoutParams((int)(this.dimWidth * 0.33), anteprime[0].LayoutParameters.Height - this.dimHeight);
                        stampaLayout2.SetGravity(GravityFlags.Right);
                        stampaLayout2.SetVerticalGravity(GravityFlags.CenterVertical);
                        LinearLayout cappingButton2 = new LinearLayout(this);
                        cappingButton2.Orientation = Orientation.Vertical;
                        cappingButton2.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
                        cappingButton2.SetGravity(GravityFlags.Center);
                        cappingButton2.SetVerticalGravity(GravityFlags.CenterVertical);
                        cappingButton2.Visibility = ViewStates.Invisible;

                        ImageView buttonStampa2 = new ImageView(this);
                        buttonStampa2.LayoutParameters = new ViewGroup.LayoutParams(anteprime[0].LayoutParameters.Height - this.dimHeight, anteprime[0].LayoutParameters.Height - this.dimHeight);
                        buttonStampa2.SetImageResource(Resource.Drawable.stampa);
                        cappingButton2.AddView(buttonStampa2);
                        stampaLayout2.AddView(cappingButton2);

                        buttonStampa2.Click += delegate {
                            ShowStampaGriglia(ID, nuovaGV);
                        };

                        testiera.AddView(stampaLayout);
                        testiera.AddView(stampaLayout2);
                    }
                    // The back and next jumps show only a label in the header.
                    if (ID == 10003)
                    {
                        lblTesto.Text = Resources.GetString(Resource.String.cmdJumpBack);
                    }
                    if (ID == 10004)
                    {
                        lblTesto.Text = Resources.GetString(Resource.String.cmdJumpNext);
                    }
                    // FiglioAttuale gets the raw jump code here, not a grid index.
                    FiglioAttuale = ID;
                }
            }
            
            // A parent column with no content yet gets a vertical LinearLayout holding this header
            // and grid. That pair becomes the column's first entry.
            if ((LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0) == null)
            {
                scroll.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
                scroll.Orientation = Orientation.Vertical;
                scroll.AddView(testiera);
                scroll.AddView(nuovaGV);
                ((ViewGroup)anteprime[PadreAttuale]).AddView(scroll);
            }
            // Once the parent column has a grid, the entry goes into the next column. The
            // exception is an ID equal to the parent grid's id with no owning cell, meaning the
            // parent's own grid is rebuilt; the else below handles that case.
            if (((GrigliaView)((LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1)) != null)
            {
                if (!(ID == ((GrigliaView)((LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1)).Id && idCellaCorrispondente == -1))
                {
                    // The next column always exists at this point: when the parent was last, a
                    // column was appended above. Its existing content is reused; if it has none, a
                    // fresh container holding this pair is added to it.
                    if (((LinearLayout)((ViewGroup)anteprime[PadreAttuale + 1]).GetChildAt(0)) != null)
                        scroll = (LinearLayout)((ViewGroup)anteprime[PadreAttuale + 1]).GetChildAt(0);
                    else
                    {
                        scroll.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
                        scroll.Orientation = Orientation.Vertical;
                        scroll.AddView(testiera);
                        scroll.AddView(nuovaGV);
                        ((ViewGroup)anteprime[PadreAttuale + 1]).AddView(scroll);
                    }
                    // The outcome depends on the grid at child 1 of the target. An empty
                    // placeholder is replaced by a real grid and the method returns. Two empty
                    // slots give null. A real grid is replaced by an empty slot, which falls
                    // through to the final return. In every other case the pair is appended below
                    // the existing entries.
                    if (scroll.GetChildAt(1) != null)
                    {
                        if (((GrigliaView)scroll.GetChildAt(1)).Id == -1 && ID != -1)
                        {
                            scroll.RemoveAllViews();
                            scroll.AddView(testiera);
                            scroll.AddView(nuovaGV);
                            return nuovaGV;
                        }
                        else if (((GrigliaView)scroll.GetChildAt(1)).Id == -1 && ID == -1)
                            return null;
                        else if (((GrigliaView)scroll.GetChildAt(1)).Id != -1 && ID == -1)
                        {
                            scroll.RemoveAllViews();
                            scroll.AddView(testiera);
                            scroll.AddView(nuovaGV);
                        }
                        else
                        {
                            // When the container was created just above, the header and grid
                            // already have a parent, so AddView throws. The empty catch then lets
                            // the method reach the final return with the same grid.
                            try
                            {
                                scroll.AddView(testiera);
                                scroll.AddView(nuovaGV);
                                return nuovaGV;
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                else
                {
                    // Rebuilding the parent's own grid: its content is cleared when a grid is
                    // already there and refilled with this pair, so the column holds only this
                    // entry.
                    scroll = (LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0);
                    if (scroll.GetChildAt(1) != null)
                        scroll.RemoveAllViews();
                    scroll.AddView(testiera);
                    scroll.AddView(nuovaGV);
                }
            }
            else
            {
                // The parent column has content but no grid at child 1, so this pair is appended
                // as its first entry.
                scroll = (LinearLayout)((ViewGroup)anteprime[PadreAttuale]).GetChildAt(0);
                if (scroll != null)
                {
                    scroll.AddView(testiera);
                    scroll.AddView(nuovaGV);
                }
                else
                {
                    scroll.AddView(testiera);
                    scroll.AddView(nuovaGV);
                    ((ViewGroup)anteprime[PadreAttuale]).AddView(scroll);
                }
            }
            // Returned for every path that did not return earlier, including the case where an
            // empty slot replaced a real grid in the next column.
            return nuovaGV;
        }
    }
}
