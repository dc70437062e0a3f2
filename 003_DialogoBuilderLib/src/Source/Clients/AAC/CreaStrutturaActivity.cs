/*
 * Lets the user walk a tree of linked grids shown as a horizontal row of preview panes
 * (anteprime), each pane wrapping a LinearLayout whose odd-index children are GrigliaView
 * instances. PadreAttuale is the index of the parent pane, and pane PadreAttuale + 1 holds the
 * child grids opened by the parent's jump cells. selectionHistory keeps the chosen cell for each
 * level, and FiglioAttuale holds the id of the child grid in focus. performCellClick is the entry
 * point: it routes a tap either to ClickOnFather or to ClickOnSon. Those methods trim the deeper
 * panes, load missing child grids through CaricaGrigliaInTask behind a DialogProgress, and then
 * scroll and update the edit buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content;
using Java.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Newtonsoft.Json;
using DraveBex;
using Android.Speech.Tts;
using Org.Json;
using Android.Content.PM;
using Android.Content.Res;
using System.Resources;
//using LicenseVerificationLibrary.Util;
using Base;
//using EyeTechDroid;
using System.Threading;
using System.Net.NetworkInformation;

namespace DialogoBuilderLib
{
	public partial class CreaStrutturaActivity : ICreaStrutturaActivity, View.IOnTouchListener
	{
        /// <summary>
        /// Enables both child-edit buttons only when a selection exists and modificaFiglio is true;
        /// otherwise both turn gray and stop responding to clicks. When the child pane holds more
        /// than two views (more than one grid with the view before it), line_vuotal_center is
        /// re-anchored to the right of the parent pane.
        /// </summary>
        public void ImpostaBottoni(bool DxPresente, bool modificaFiglio)
        {
            if (DxPresente)
            {
                if (modificaFiglio)
                {
                    btncancellasalto.SetTextColor(Android.Graphics.Color.Black);
                    btnmodificagriglia2.SetTextColor(Android.Graphics.Color.Black);
                    btnmodificagriglia2.Clickable = true;
                    btncancellasalto.Clickable = true;
                }
                else
                {
                    btnmodificagriglia2.SetTextColor(Android.Graphics.Color.Gray);
                    btnmodificagriglia2.Clickable = false;
                    btncancellasalto.SetTextColor(Android.Graphics.Color.Gray);
                    btncancellasalto.Clickable = false;
                }
                // Guards the index so that a missing child pane is skipped rather than indexed.
                if (anteprime.Count > PadreAttuale + 1)
                {
                    if (((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)) != null)
                    {
                        if (((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount > 2)
                        {
                            RelativeLayout.LayoutParams layoutzz = new RelativeLayout.LayoutParams(line_vuotal_center.Width, line_vuotal_center.Height);
                            layoutzz.AddRule(LayoutRules.RightOf, anteprime[PadreAttuale].Id);
                            line_vuotal_center.LayoutParameters = layoutzz;
                        }
                    }
                }
            }
            else
            {
                btnmodificagriglia2.SetTextColor(Android.Graphics.Color.Gray);
                btnmodificagriglia2.Clickable = false;
                btncancellasalto.SetTextColor(Android.Graphics.Color.Gray);
                btncancellasalto.Clickable = false;
            }

        }

        /// <summary>
        /// Returns true unless FiglioAttuale equals the container's Id, which is the case where the
        /// same grid can appear in both the parent and the child pane. Only then is membership
        /// checked: the cell counts as the parent's cell only if it is one of the container's own
        /// children.
        /// </summary>
        public bool IsFather(GrigliaView contenitoreCella, CellaView c)
        {
            bool isChildOfFather = true;
            if (FiglioAttuale == contenitoreCella.Id)
            {
                isChildOfFather = false;
                for (int i = 0; i < contenitoreCella.ChildCount; i++)
                {
                    Base.CellaView cell = (Base.CellaView)contenitoreCella.GetChildAt(i);
                    if (c == cell)
                    {
                        isChildOfFather = true;
                        break;
                    }
                }
            }
            return isChildOfFather;
        }

        /// <summary>
        /// Drops every pane after the child pane. Each pass removes index PadreAttuale + 2, so the
        /// following pane shifts into that slot. For example, with 5 panes and PadreAttuale = 1,
        /// the loop runs twice, removes index 3 both times, and leaves panes 0 to 2.
        /// </summary>
        public void RimuoviAnteprimeByClick()
        {
            int count = anteprime.Count;
            for (int x=PadreAttuale+2; x< count; x++)
            {
                ((ViewGroup)anteprime[PadreAttuale + 2].GetChildAt(0)).RemoveAllViews();
                ((ViewGroup)anteprime[PadreAttuale + 2]).RemoveAllViews();
                // The pane's contents are emptied before the pane is detached from basecenter, and
                // then the list entry is removed so that anteprime stays aligned with the visible
                // panes.
                basecenter.RemoveView(anteprime[PadreAttuale + 2]);
                if (anteprime.Count > PadreAttuale + 2) anteprime.RemoveAt(PadreAttuale + 2);
                // selectionHistory entry PadreAttuale + 1 is the cell picked in the child pane. It
                // is unmarked and removed once per pass, so history shrinks along with the panes.
                if (selectionHistory.Count > PadreAttuale + 1)
                {
                    if (selectionHistory[PadreAttuale + 2 - 1] != null)
                    {
                        selectionHistory[PadreAttuale + 2 - 1].Selected = false;
                        selectionHistory[PadreAttuale + 2 - 1].storic = false;
                    }
                    selectionHistory.RemoveAt(PadreAttuale + 2 - 1);
                }
            }
        }

        /// <summary>
        /// Clears both the selected state and the storic mark on every cell of the grid. Each
        /// changed cell is invalidated so that it redraws without highlights.
        /// </summary>
        public void DeselezionaCelle(GrigliaView grigliaViewPadre)
        {
            for (int i = 0; i < grigliaViewPadre.ChildCount; i++)
            {
                if (grigliaViewPadre.GetChildAt(i).Selected)
                {
                    grigliaViewPadre.GetChildAt(i).Selected = false;
                    grigliaViewPadre.GetChildAt(i).Invalidate();
                }
                if (((CellaView)grigliaViewPadre.GetChildAt(i)).storic)
                {
                    ((Base.CellaView)grigliaViewPadre.GetChildAt(i)).storic = false;
                    ((CellaView)grigliaViewPadre.GetChildAt(i)).Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns false as soon as one jump cell of the parent has no matching grid in the child
        /// pane, where a match is a GrigliaView whose IdCellaCorrispondente equals the cell's ID. A
        /// parent with no jump cells returns true. As a side effect, it also clears the storic mark
        /// on every cell it visits.
        /// </summary>
        public bool ChildAlreadySetted(GrigliaView grigliaViewPadre)
        {
            for (int i = 0; i < grigliaViewPadre.ChildCount; i++)
            {
                if (((CellaView)grigliaViewPadre.GetChildAt(i)).storic) { ((CellaView)grigliaViewPadre.GetChildAt(i)).storic = false; }
                if (((CellaView)grigliaViewPadre.GetChildAt(i)).haSalta())
                {
                    if (((CellaView)grigliaViewPadre.GetChildAt(i)).haSaltaGriglia())
                    {

                        GrigliaView grigliaView = null;
                        // Only odd indices are grids, so the loop steps by two starting at 1.
                        for (int index = 1; index < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; index += 2)
                        {
                            grigliaView = (GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index);
                            if (grigliaView != null && grigliaView.IdCellaCorrispondente == ((CellaView)grigliaViewPadre.GetChildAt(i)).ID)
                            {
                                break;
                            }
                            else grigliaView = null;
                        }

                        if (grigliaView == null) return false;
                    }
                    else
                    {
                        // For a special jump the check is the same as for a grid jump. The match
                        // still goes by the cell's ID, and salto is not used here.
                        int salto = ((CellaView)grigliaViewPadre.GetChildAt(i)).getSaltoSpeciale();
                        GrigliaView grigliaView = null;
                        for (int index = 1; index < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; index += 2)
                        {
                            grigliaView = (GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index);
                            if (grigliaView.IdCellaCorrispondente == ((CellaView)grigliaViewPadre.GetChildAt(i)).ID)
                            {
                                break;
                            }
                            else grigliaView = null;
                        }

                        if (grigliaView == null) return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the same scan as ChildAlreadySetted, but starts a CaricaGrigliaInTask for each jump
        /// cell that has no grid yet in the child pane. Each new grid is tagged with the cell's ID
        /// so that later scans find it.
        /// </summary>
        public void CaricaFiglie(GrigliaView grigliaViewPadre)
        {
            for (int i = 0; i < grigliaViewPadre.ChildCount; i++)
            {
                if (((CellaView)grigliaViewPadre.GetChildAt(i)).storic) { ((CellaView)grigliaViewPadre.GetChildAt(i)).storic = false; }
                if (((CellaView)grigliaViewPadre.GetChildAt(i)).haSalta())
                {
                    if (((CellaView)grigliaViewPadre.GetChildAt(i)).haSaltaGriglia())
                    {
                        GrigliaView grigliaView = null;
                        for (int index = 1; index < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; index+=2)
                        {
                            grigliaView = (GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index);
                            if(grigliaView!=null&&grigliaView.IdCellaCorrispondente == ((CellaView)grigliaViewPadre.GetChildAt(i)).ID)
                            {
                                break;
                            }
                            else grigliaView = null;
                        }

                        if(grigliaView==null)
                        {
                            // A grid jump loads only if its target name resolves to an index
                            // inside attuale.griglie. Unknown names are skipped silently.
                            if (!(attuale.IndexOf(((CellaView)grigliaViewPadre.GetChildAt(i)).getSalto()) == -1))
                            {
                                if (attuale.IndexOf(((CellaView)grigliaViewPadre.GetChildAt(i)).getSalto())< attuale.griglie.Count)
                                {
                                    Grid grid = attuale.griglie[attuale.IndexOf(((CellaView)grigliaViewPadre.GetChildAt(i)).getSalto())];
                                    if (grid != null)
                                    {
                                        new CaricaGrigliaInTask(this, attuale.IndexOf(((CellaView)grigliaViewPadre.GetChildAt(i)).getSalto()), grid.name, grid, null, ((CellaView)grigliaViewPadre.GetChildAt(i)).ID).Execute();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        int salto = ((CellaView)grigliaViewPadre.GetChildAt(i)).getSaltoSpeciale();
                        GrigliaView grigliaView = null;
                        for (int index = 1; index < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; index += 2)
                        {
                            grigliaView = (GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index);
                            if (grigliaView.IdCellaCorrispondente == ((CellaView)grigliaViewPadre.GetChildAt(i)).ID)
                            {
                                break;
                            }
                            else grigliaView = null;
                        }

                        if (grigliaView == null)
                        {
                            // Special jump codes get their title here: 10002 uses the structure's
                            // own Name, while 10003 and 10004 take their text from string
                            // resources. Any other code leaves the title empty.
                            if (!(salto == -1))
                            {
                                string title = "";
                                switch (salto)
                                {
                                    case 10002:
                                        title = attuale.Name;
                                        break;
                                    case 10003:
                                        title = Resources.GetString(Resource.String.cmdJumpBack);
                                        break;
                                    case 10004:
                                        title = Resources.GetString(Resource.String.cmdJumpNext);
                                        break;
                                }

                                // Only code 10002 passes a real Grid, the one looked up by
                                // attuale.Name. The other codes pass a null grid with only a
                                // title.
                                if (salto == 10002)
                                    new CaricaGrigliaInTask(this, salto, attuale.griglie[attuale.IndexOf(attuale.Name)].name, attuale.griglie[attuale.IndexOf(attuale.Name)], null, ((CellaView)grigliaViewPadre.GetChildAt(i)).ID).Execute();
                                else new CaricaGrigliaInTask(this, salto, title, null, null, ((CellaView)grigliaViewPadre.GetChildAt(i)).ID).Execute();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls the child pane vertically to the grid opened by cell c. The target is Top -
        /// (pane height - dimHeight), so the grid's top ends up dimHeight above the pane's bottom
        /// edge. For example, Top 900, height 1200 and dimHeight 400 give scroll 100. Afterwards,
        /// FiglioAttuale and the buttons are updated.
        /// </summary>
        public void ScrollaAlFiglio(CellaView c)
        {
            if (c.haSaltaGriglia())
            {
                for (int index = 1; index < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; index += 2)
                {
                    if ((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index) != null)
                    {
                        if (((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index)).IdCellaCorrispondente == c.ID)
                        {
                            anteprime[PadreAttuale + 1].SmoothScrollTo(0, ((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index)).Top - (anteprime[PadreAttuale + 1].Height - dimHeight));
                            // For grid jumps, FiglioAttuale holds the target grid's index in
                            // attuale. For special jumps it holds the jump code, and the buttons
                            // are then forced on.
                            FiglioAttuale = attuale.IndexOf(c.getSalto());
                            ImpostaBottoni(c.Selected, true);
                        }
                    }
                }
            }
            else
            {
                int salto = c.getSaltoSpeciale();
                for (int index = 1; index < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; index += 2)
                {
                    if ((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index) != null)
                    {
                        if (((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index)).IdCellaCorrispondente == c.ID)
                        {
                            anteprime[PadreAttuale + 1].SmoothScrollTo(0, ((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index)).Top - (anteprime[PadreAttuale + 1].Height - dimHeight));
                            FiglioAttuale = salto;
                            ImpostaBottoni(true, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Handles a tap on a cell of the parent grid. Tapping a selected cell trims the deeper
        /// panes and toggles the cell through onClick. The code then either reloads via
        /// performGrigliaClick, when the container itself has a jump, or shows an empty child, and
        /// finally clears all highlights. Tapping an unselected cell replaces this level's previous
        /// choice and opens its child.
        /// </summary>
        public void ClickOnFather(CellaView c, GrigliaView contenitoreCella, string nomeGriglia)
        {
            int count = anteprime.Count;
            if (c.Selected)
            {
                RimuoviAnteprimeByClick();
                ((CellaView)c).onClick();
                if (contenitoreCella.getSalto() != "")
                {
                    // Appends when history has no slot for this level yet; otherwise it overwrites
                    // the existing slot. The same pattern recurs wherever selectionHistory is
                    // written.
                    if (selectionHistory.Count - 1 < PadreAttuale) selectionHistory.Add(null);
                    else selectionHistory[PadreAttuale] = null;
                    performGrigliaClick(nomeGriglia);
                }
                else
                {
                    SetEmptySon();
                }
                DeselezionaCelle(contenitoreCella);
            }
            else
            {
                if (((GrigliaView)contenitoreCella).Selected) ((GrigliaView)contenitoreCella).Selected = false;
                // The previous choice at this level is unmarked before c is selected, so at most
                // one cell per level stays highlighted.
                if (selectionHistory.Count > PadreAttuale)
                {
                    if (selectionHistory[PadreAttuale] != null)
                    {
                        selectionHistory[PadreAttuale].Selected = false;
                        selectionHistory[PadreAttuale].storic = false;
                    }
                    else { if (((GrigliaView)contenitoreCella).Selected) ((GrigliaView)contenitoreCella).Selected = false; }
                }

                RimuoviAnteprimeByClick();
                ((CellaView)c).onClick();
                ((CellaView)c).storic = true;
                if (selectionHistory.Count - 1 < PadreAttuale) selectionHistory.Add(c);
                else selectionHistory[PadreAttuale] = c;

                // A cell without a jump, or with a grid jump whose name is not in attuale, gets
                // the empty placeholder child instead of a load.
                if (!((Base.CellaView)c).haSalta()||(((Base.CellaView)c).haSaltaGriglia()&&attuale.IndexOf(((Base.CellaView)c).getSalto())==-1))
                {
                    SetEmptySon();
                }
                else
                {
                    if (ChildAlreadySetted(contenitoreCella)) {
                        ScrollaAlFiglio(c);
                    } else {
                        // Loading happens on a worker thread that starts only once the dialog is
                        // shown. The scroll is posted to the child pane so that it runs after
                        // layout, when the new grid's Top is known, and only then is the dialog
                        // dismissed.
                        DialogProgress pd = new DialogProgress(this);
                        pd.SetMessage (Resources.GetString (Resource.String.pdMsgLoadingGrids));
                        pd.Show ();
                        pd.OnShowAction = delegate {
                            new Thread (new ThreadStart (delegate {
                                CaricaFiglie (contenitoreCella);
                                if (selectionHistory.Count - 1 < PadreAttuale) selectionHistory.Add (c);
                                else {
                                    selectionHistory [PadreAttuale] = c;
                                }
                                RunOnUiThread (delegate {
                                    c.storic = true;
                                    anteprime [PadreAttuale + 1].Post (delegate {
                                        ScrollaAlFiglio (c);
                                        pd.Completed = true;
                                        pd.Dismiss ();
                                    });
                                });
                            })).Start();
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Keeps in the child pane only the grid whose Id equals id and whose IdCellaCorrispondente
        /// equals idCell. For every other grid it removes the view before the grid and then the
        /// grid itself, both at index - 1. It steps index back by two so that the pair which slid
        /// into place is checked next.
        /// </summary>
        public void SetNewFather(int id, int idCell)
        {
           for (int index = 1; index < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; index += 2)
            {
                if (((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index)).Id != id || !( ((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index)).IdCellaCorrispondente == idCell))
                {
                    ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).RemoveViewAt(index-1);
                    ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).RemoveViewAt(index-1);
                    index -= 2;
                }
            }
           System.Console.WriteLine("Child rimasti: " + ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount);
        }

        /// <summary>
        /// Clears the highlight on every selected cell in the container and marks c as selected and
        /// storic at level PadreAttuale + 1. It returns a [cellID, target] pair for each jump cell.
        /// The target is the grid index for grid jumps and the special code otherwise. The list
        /// stays empty when c itself has no jump.
        /// </summary>
        public List<List<int>> GetSons(CellaView c, GrigliaView contenitoreCella)
        {
            List<List<int>> FigliDeiFigli = new List<List<int>>();


            for (int i = 0; i < contenitoreCella.ChildCount; i++)
                {
                    if (contenitoreCella.GetChildAt(i).Selected)
                    {
                    ((CellaView)contenitoreCella.GetChildAt(i)).storic = false;
                    contenitoreCella.GetChildAt(i).Selected = false;
                        contenitoreCella.GetChildAt(i).Invalidate();
                    
                    }
                    if (((CellaView)contenitoreCella.GetChildAt(i)).haSaltaGriglia() && c.haSalta())
                    {
                        FigliDeiFigli.Add(new int[] { ((CellaView)contenitoreCella.GetChildAt(i)).ID, attuale.IndexOf(((CellaView)contenitoreCella.GetChildAt(i)).getSalto()) }.ToList());
                    
                    }
                    else { if (((CellaView)contenitoreCella.GetChildAt(i)).haSalta() && c.haSalta()) FigliDeiFigli.Add(new int[] { ((CellaView)contenitoreCella.GetChildAt(i)).ID, ((CellaView)contenitoreCella.GetChildAt(i)).getSaltoSpeciale() }.ToList()); }
                
                if (c.ID == ((CellaView)contenitoreCella.GetChildAt(i)).ID)
                {
                    ((CellaView)contenitoreCella.GetChildAt(i)).onClick();
                        ((CellaView)contenitoreCella.GetChildAt(i)).storic = true;
                        if (selectionHistory.Count - 1 < PadreAttuale + 1) selectionHistory.Add((Base.CellaView)contenitoreCella.GetChildAt(i));
                        else selectionHistory[PadreAttuale+1] = (Base.CellaView)contenitoreCella.GetChildAt(i);
                    }        
            }

            return FigliDeiFigli;
        }
        /// <summary>
        /// Handles a tap on a cell of a child grid. If the cell is already selected, the row
        /// scrolls left so that this pane starts at the view's edge, the level advances, and
        /// performCellClick replays the tap, which now treats the container as the father.
        /// Otherwise, the method trims and prunes the child pane to the grid of the last chosen
        /// cell, advances the level, and loads the grids reached from the new child.
        /// </summary>
        public void ClickOnSon(CellaView c, GrigliaView contenitoreCella, string nomeGriglia)
        {
            System.Console.WriteLine("Entered on clickonson");
            if ((contenitoreCella != null) && ((Base.CellaView)c).Selected)
            {
                System.Console.WriteLine("La stiamo deselezionando");
                scroll_cell.SmoothScrollTo(((ScrollView)contenitoreCella.Parent.Parent).Left, 0);
                PadreAttuale++;
                performCellClick(c, nomeGriglia);
            }
            else
            {
                System.Console.WriteLine("Chiamando rimuovianterpimebyclick");
                RimuoviAnteprimeByClick();
                System.Console.WriteLine("Rimuovianterpimebyclick finito");
                System.Console.WriteLine("contenitorecella è null?");
                // Without a known container, the child pane is searched for the view with Id
                // 10002. If none is found, nothing changes beyond the pane trim.
                if (contenitoreCella == null) contenitoreCella = (Base.GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).FindViewById(10002);
                if (contenitoreCella == null) return;
                System.Console.WriteLine("contenitorecella è null? NO, setting new father");
                    int id = -1;
                    // The id comes from the latest selectionHistory entry. A null entry yields -2,
                    // so the prune in SetNewFather matches no grid by cell.
                    if(selectionHistory[selectionHistory.Count-1]!=null)
                    {
                        id = selectionHistory[selectionHistory.Count-1].ID;
                }
                else id = -2;
                    SetNewFather(contenitoreCella.Id,id);
                System.Console.WriteLine("New father setted");
                PadreAttuale++;
                System.Console.WriteLine("Generando figli dei figli...");
                    List<List<int>> FigliDeiFigli = GetSons(c, contenitoreCella);
                System.Console.WriteLine("Fatto!");


                    // An empty placeholder pane is added first, so the count check below sees a
                    // pane after the new level.
                    SetEmptySon();
                System.Console.WriteLine("anteprime=" + anteprime.Count + " PadreAttuale = " + PadreAttuale);
                    if (anteprime.Count > PadreAttuale + 1)
                {
                    System.Console.WriteLine("anteprime < padreattuale+2");
                    if (!c.haSalta())
                        {
                        System.Console.WriteLine("c non ha salta");
                        SetEmptySon();
                        System.Console.WriteLine("empty son setted");
                        scroll_cell.Post(delegate
                        {
                        });
                        System.Console.WriteLine("checking anteprime[padreattuale+1]");
                        if (anteprime.Count< PadreAttuale + 1 && anteprime[PadreAttuale + 1] != null)
                        {
                            System.Console.WriteLine("anteprime[padreattuale+1]!=null");
                            anteprime[PadreAttuale + 1].Post(delegate
                            {
                            });
                        }
                    }
                    else
                    {
                        System.Console.WriteLine("c ha salta");
                        // The loads are queued from OnShowAction, so the dialog is visible before
                        // SetSonsOfSon starts the tasks.
                        DialogProgress pd = new DialogProgress(this);
                        pd.SetMessage(Resources.GetString(Resource.String.pdMsgLoadingGrids));
                        pd.OnShowAction = delegate {
                            System.Console.WriteLine("pd onshow action");
                       
                            RunOnUiThread(delegate
                            {
                                System.Console.WriteLine("sto ricaricando " + PadreAttuale);
                                SetSonsOfSon(FigliDeiFigli);
                                pd.Completed = true;
                                pd.Dismiss();
                            });
                           
                        };
                        pd.Show();

                    }
                }
            }
        }

        /// <summary>
        /// Starts one CaricaGrigliaInTask per [cellID, target] pair produced by GetSons. Targets
        /// other than -1, 10002, 10003 and 10004 are treated as indexes into attuale.griglie. The
        /// special codes are handled as in CaricaFiglie, and -1 loads nothing.
        /// </summary>
        public void SetSonsOfSon(List<List<int>> FigliDeiFigli)
        {
            if (FigliDeiFigli != null)
            {
                    
                    foreach (var figli in FigliDeiFigli)
                    {
                        if (figli[1] != -1 && figli[1] != 10002 && figli[1] != 10003 && figli[1] != 10004)  new CaricaGrigliaInTask(this, figli[1], attuale.griglie[figli[1]].name, attuale.griglie[figli[1]], null, figli[0]).Execute();
                        else { int salto = figli[1];
                            if (!(salto == -1))
                        {
                                string title = "";
                                switch (salto)
                                {
                                    case 10002:
                                        title = attuale.Name;
                                        break;
                                    case 10003:
                                        title = Resources.GetString(Resource.String.cmdJumpBack);
                                        break;
                                    case 10004:
                                        title = Resources.GetString(Resource.String.cmdJumpNext);
                                        break;
                                }

                                if (salto==10002) {
                                    // Code 10002 loads only if the structure's Name resolves to a
                                    // grid; otherwise that pair is skipped.
                                    if (!(attuale.IndexOf(attuale.Name) == -1)) new CaricaGrigliaInTask(this, salto, title, attuale.griglie[attuale.IndexOf(attuale.Name)], null, figli[0]).Execute();
                        }
                        else new CaricaGrigliaInTask(this, salto, title, null, null, figli[0]).Execute();
                    }
                }
            }
                
            }
        }

        /// <summary>
        /// Routes a tap. If the first grid of the parent pane matches nomeGriglia by index (or by
        /// Id 10002 when the name is the structure's own) and IsFather agrees, the tap is treated
        /// as a click on a father. Otherwise the child pane is searched for the grid tied to the
        /// last selected cell before ClickOnSon runs. Unknown grid names return early.
        /// </summary>
        public void performCellClick(CellaView c, string nomeGriglia)
        {
            if (!actived)
            {
                actived = false;
            }

                int count = anteprime.Count;
                if (attuale.IndexOf(nomeGriglia) == -1) return;
                Grid g = attuale.griglie[attuale.IndexOf(nomeGriglia)];
                // Index 1 is the first grid of the parent pane, following the view at index 0.
                Base.GrigliaView contenitoreCella = ((Base.GrigliaView)((LinearLayout)anteprime[PadreAttuale].GetChildAt(0)).GetChildAt(1));

                if (contenitoreCella != null && (contenitoreCella.Id == attuale.IndexOf(nomeGriglia) || (nomeGriglia == attuale.Name && contenitoreCella.Id == 10002)) && IsFather(contenitoreCella,c))
                {
                
                    ClickOnFather(c, contenitoreCella, nomeGriglia);//selezionata una cella di un padre
                    return;
                }

                contenitoreCella = ((Base.GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).FindViewById(attuale.IndexOf(nomeGriglia)));

            int id = -1;
            if(selectionHistory[selectionHistory.Count - 1] != null)
            {
                id = selectionHistory[selectionHistory.Count - 1].ID;
            }

            // A grid found by id but opened from a different cell is replaced by whichever child
            // grid's IdCellaCorrispondente matches the last selection. If several match, the last
            // one scanned wins.
            if(contenitoreCella == null || contenitoreCella.IdCellaCorrispondente != id)
            {
                if (((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)) != null)
                {
                    for(int index = 1; index < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; index += 2)
                    {
                        if(((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index)).IdCellaCorrispondente ==id)contenitoreCella = ((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(index));
                    }
                }
            }

            ClickOnSon(c, contenitoreCella, nomeGriglia);//selezionata una cella non padre
            }
        

        /// <summary>
        /// Adds a placeholder grid with id -1 as the child, disables both child-edit buttons, and
        /// sets FiglioAttuale to -1 so that no child grid is in focus.
        /// </summary>
        public void SetEmptySon()
        {
            int x = -1;
                AggiungiGrigliaVuota(-1, Resources.GetString(Resource.String.vEmpty), x);
                 ImpostaBottoni(true, false);
                FiglioAttuale = -1;
        }
        /// <summary>
        /// Scrolls the row to the parent pane and rebuilds the indicator stops: anteprime.Count
        /// entries spaced max / (Count - 2) apart, starting at 0. For example, max 300 with 5 panes
        /// gives stops 0, 100, 200, 300 and 400. PadreAttuale 2 then places img_down_middle at 200.
        /// </summary>
        public void AggiornaScrollHorizontal()
        {
            scroll_cell.ScrollTo(anteprime[PadreAttuale].Left, 0);
            int anteprimeNumber = anteprime.Count - 2;
            float step = (float)max / (float)anteprimeNumber;
            float x = 0;
            structPositionInScrollbar = new List<float>();
            structPositionInScrollbar.Add(x);
            for (int cell = 0; cell < anteprime.Count - 1; cell++) structPositionInScrollbar.Add(x += step);
            img_down_middle.SetX(structPositionInScrollbar[PadreAttuale]);
        }

        /// <summary>
        /// Scrolls the child pane to the grid opened by the clicked cell. Here the offset subtracts
        /// the parent pane's height rather than the child pane's. FiglioAttuale takes the special
        /// jump code, falling back to the target grid's index when that code is -1, and the buttons
        /// follow the cell's selection.
        /// </summary>
        public void AggiornaScrollVertical(CellaView cellaCliccata)
        {
            if (((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)) != null)
            {
                for (int i = 1; i < ((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).ChildCount; i+=2)
                {
                    if (((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(i)).IdCellaCorrispondente == cellaCliccata.ID)
                    anteprime[PadreAttuale + 1].SmoothScrollTo(0, ((GrigliaView)((LinearLayout)anteprime[PadreAttuale + 1].GetChildAt(0)).GetChildAt(i)).Top - (anteprime[PadreAttuale].Height - dimHeight));
                }
                    FiglioAttuale = cellaCliccata.getSaltoSpeciale();
                    if (FiglioAttuale == -1) FiglioAttuale = attuale.IndexOf(cellaCliccata.getSalto());
                ImpostaBottoni(cellaCliccata.Selected, true);
            }
        }
    }
}
