/*
 * Part of the grid activity that drives two pairs of arrow markers and a horizontal strip of saved
 * notes. Dragging the top/down pair picks a boundary between columns, and dragging the left/right
 * pair picks one between rows; on release each pair snaps to that gap and stores its index in
 * GrigliaUtils. Each note clones the cell held in GrigliaUtils.copiata, copies its sound and image
 * files under pathBase/Appunti, and becomes a scaled, 1-based-id LinearLayout chained left to
 * right in contAppunti. Dragging a note downward fades it; releasing it below half opacity
 * animates a trash icon and then calls deleteNote, which renumbers and re-chains the remaining
 * notes. The current note is picked through setCorrentNote, which updates GrigliaUtils.copiata.
 */
using Base;
using DraveBex;
using LicenseVerificationLibrary;
using Java.Lang;
using Java.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Speech;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using static Android.Views.View;

namespace DialogoBuilderLib
{
	public partial class GrigliaActivity : IGrigliaActivity, IOnTouchListener, ILicenseCheckerCallback

	{
		/// <summary>
		/// Makes all four arrows dim-by-dim squares and moves each one back by half its size, so it
		/// is centred on the grid origin shifted by scostx or scosty. The top/down pair is shifted
		/// only on X and the left/right pair only on Y, since each pair slides along one axis.
		/// </summary>
		public void initArrows(int dim)
		{
			GrigliaUtils.top.LayoutParameters.Height = dim;
			GrigliaUtils.down.LayoutParameters.Height = dim;

			GrigliaUtils.top.LayoutParameters.Width = dim;
			GrigliaUtils.down.LayoutParameters.Width = dim;

			GrigliaUtils.left.LayoutParameters.Width = dim;
			GrigliaUtils.right.LayoutParameters.Width = dim;

			GrigliaUtils.left.LayoutParameters.Height = dim;
			GrigliaUtils.right.LayoutParameters.Height = dim;

			GrigliaUtils.top.SetX(-dim / 2 + scostx);
			GrigliaUtils.down.SetX(-dim / 2 + scostx);

			GrigliaUtils.left.SetY(-dim / 2 + scosty);
			GrigliaUtils.right.SetY(-dim / 2 + scosty);
		}

        /// <summary>
        /// The top/down pair selects a column boundary and the left/right pair selects a row
        /// boundary. Move only drags the arrows within the grid. Up snaps them to a gap and records
        /// the index. Every view consumes the event by returning true, including views that are not
        /// arrows.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
		{
			if (v.Id == GrigliaUtils.top.Id || v.Id == GrigliaUtils.down.Id)
			{
				float pos;

				switch (e.Action)
				{
					case MotionEventActions.Down:
                        break;

					case MotionEventActions.Move:
						// While dragging, pos is clamped to the range from the left edge of column
						// 0 to the right edge of the last column. Both ends are offset by half the
						// arrow height plus 3 and by scostx, so the arrow's centre follows the
						// edge.
						pos = e.GetX();

						if (pos >= griglia.grigliaVuota.griglia[0, griglia.grigliaVuota.nColonneAttuali - 1].Right - ((GrigliaUtils.top.Height / 2) + 3) + scostx)
							pos = griglia.grigliaVuota.griglia[0, griglia.grigliaVuota.nColonneAttuali - 1].Right - ((GrigliaUtils.top.Height / 2) + 3) + scostx;
						else if (pos <= griglia.grigliaVuota.griglia[0, 0].GetX() - ((GrigliaUtils.top.Height / 2) + 3) + scostx)
							pos = griglia.grigliaVuota.griglia[0, 0].GetX() - ((GrigliaUtils.top.Height / 2) + 3) + scostx;

						GrigliaUtils.top.SetX(pos);
						GrigliaUtils.down.SetX(pos);
						GrigliaUtils.top.Invalidate();
						GrigliaUtils.down.Invalidate();
						break;
					case MotionEventActions.Up:
						// RawX is a screen coordinate, so _viewX and offsetx are subtracted to
						// bring it into the coordinate space of the cell positions before
						// searching.
						pos = e.RawX - _viewX - offsetx;
						int inf = 0;
						int sup = griglia.grigliaVuota.nColonneAttuali - 1;
						int j = (griglia.grigliaVuota.nColonneAttuali - 1) / 2;

						// There are two shortcuts before the search. Past the last column's right
						// edge gives j = last, and at or left of the middle of column 0 gives j =
						// -1, meaning before the first column.
						if (pos >= griglia.grigliaVuota.griglia[0, griglia.grigliaVuota.nColonneAttuali - 1].GetX() + griglia.grigliaVuota.griglia[0, griglia.grigliaVuota.nColonneAttuali - 1].Width)
							j = griglia.grigliaVuota.nColonneAttuali - 1;
						else
							if (pos <= griglia.grigliaVuota.griglia[0, 0].GetX() + (griglia.grigliaVuota.griglia[0, 0].Width / 2))
							j = -1;
						else
						{
							// This is a binary search for the column j whose right edge pos has
							// passed, but not the next column's right edge (measured with column
							// j's width). For example, with three 100-wide columns from X 0 and
							// pos 170: j=1 fails, because 170 < 200, so sup=0; then j=0 matches,
							// because 100 <= 170 < 200.
							while (inf <= sup)
							{
								j = (inf + sup) / 2;
								if (pos >= griglia.grigliaVuota.griglia[0, j].GetX() + griglia.grigliaVuota.griglia[0, j].Width && pos < (griglia.grigliaVuota.griglia[0, j + 1].GetX() + griglia.grigliaVuota.griglia[0, j].Width))
									break;
								if (pos >= griglia.grigliaVuota.griglia[0, j + 1].GetX() + griglia.grigliaVuota.griglia[0, j].Width)
									inf = j + 1;
								if (pos < griglia.grigliaVuota.griglia[0, j].GetX() + griglia.grigliaVuota.griglia[0, j].Width)
									sup = j - 1;
							}
						}

						// The arrows snap to the left edge of column j+1, which is the gap after
						// column j. j = -1 snaps to the left of column 0, and the last column
						// snaps to its right edge. In the example, j=0 puts the arrows at X 100
						// minus the centring offset.
						if (j > -1 && j < (griglia.grigliaVuota.nColonneAttuali - 1))
							pos = griglia.grigliaVuota.griglia[0, j + 1].GetX() - ((GrigliaUtils.top.Height / 2) + 3) + scostx;
						else
							if (j == -1)
						{
							pos = griglia.grigliaVuota.griglia[0, 0].GetX() - ((GrigliaUtils.top.Height / 2) + 3) + scostx;
						}
						else
						{
							pos = griglia.grigliaVuota.griglia[0, j].Right - ((GrigliaUtils.top.Height / 2) + 3) + scostx;
						}

						GrigliaUtils.top.SetX(pos);
						GrigliaUtils.down.SetX(pos);

						// The chosen column boundary is stored in currY. Here -1 means before
						// column 0.
						GrigliaUtils.currY = j;
                            
						GrigliaUtils.top.Invalidate();
						GrigliaUtils.down.Invalidate();

						break;
				}

				return true;
			}
			else if (v.Id == GrigliaUtils.right.Id || v.Id == GrigliaUtils.left.Id)
			{
				float pos;
				switch (e.Action)
				{
					case MotionEventActions.Down:
						break;
					case MotionEventActions.Move:
						pos = e.GetY();

						// The vertical clamp tests the last row's GetY plus its layout height, but
						// places the arrow using that row's Bottom. The top limit is row 0's Y
						// minus half the arrow width plus 3, adjusted by scosty.
						if (pos >= griglia.grigliaVuota.griglia[griglia.grigliaVuota.nRigheAttuali - 1, 0].GetY() + griglia.grigliaVuota.griglia[griglia.grigliaVuota.nRigheAttuali - 1, 0].LayoutParameters.Height)
							pos = griglia.grigliaVuota.griglia[griglia.grigliaVuota.nRigheAttuali - 1, 0].Bottom - ((GrigliaUtils.left.Width / 2) + 3) + scosty;
						else
							if (pos <= griglia.grigliaVuota.griglia[0, 0].GetY() - ((GrigliaUtils.left.Width / 2) + 3) + scosty)
							pos = griglia.grigliaVuota.griglia[0, 0].GetY() - ((GrigliaUtils.left.Width / 2) + 3) + scosty;

						GrigliaUtils.left.SetY(pos);
						GrigliaUtils.right.SetY(pos);
						GrigliaUtils.left.Invalidate();
						GrigliaUtils.right.Invalidate();
						break;
					case MotionEventActions.Up:
						// Converts the raw screen Y into grid coordinates with _viewY and offsety,
						// the vertical counterpart of the column case.
						pos = e.RawY - _viewY - offsety;
						int inf = 0;
						int sup = griglia.grigliaVuota.nRigheAttuali - 1;
						int j = (griglia.grigliaVuota.nRigheAttuali - 1) / 2;

						// Unlike the column case, j = -1 here is chosen only at or above row 0's
						// top edge minus the arrow offset, not at the middle of row 0.
						if (pos >= griglia.grigliaVuota.griglia[griglia.grigliaVuota.nRigheAttuali - 1, 0].GetY() + griglia.grigliaVuota.griglia[griglia.grigliaVuota.nRigheAttuali - 1, 0].Height)
						{
							j = griglia.grigliaVuota.nRigheAttuali - 1;
						}
						else
							if (pos <= griglia.grigliaVuota.griglia[0, 0].GetY() - ((GrigliaUtils.left.Width / 2) + 3) + scosty)
							j = -1;
						else
						{
							while (inf <= sup)
							{
								j = (inf + sup) / 2;
								if (pos >= griglia.grigliaVuota.griglia[j, 0].GetY() + griglia.grigliaVuota.griglia[j, 0].Height && pos < griglia.grigliaVuota.griglia[j + 1, 0].GetY() + griglia.grigliaVuota.griglia[j, 0].Height)
									break;
								if (pos >= griglia.grigliaVuota.griglia[j + 1, 0].GetY() + griglia.grigliaVuota.griglia[j, 0].Height)
									inf = j + 1;
								if (pos < griglia.grigliaVuota.griglia[j, 0].GetY() + griglia.grigliaVuota.griglia[j, 0].Height)
									sup = j - 1;
							}
						}

						// The snapping mirrors the column case: top of row j+1 for inner gaps, top
						// of row 0 for -1, and the bottom of the last row otherwise. The index
						// goes to currX.
						if (j > -1 && j < griglia.grigliaVuota.nRigheAttuali - 1)
							pos = griglia.grigliaVuota.griglia[j + 1, 0].GetY() - ((GrigliaUtils.left.Width / 2) + 3) + scosty;
						else
							if (j == -1)
						{
							pos = griglia.grigliaVuota.griglia[0, 0].GetY() - ((GrigliaUtils.left.Width / 2) + 3) + scosty;
						}
						else
						{
							pos = griglia.grigliaVuota.griglia[j, 0].Bottom - ((GrigliaUtils.left.Width / 2) + 3) + scosty;
						}

						GrigliaUtils.left.SetY(pos);
						GrigliaUtils.right.SetY(pos);

						GrigliaUtils.currX = j;
                            
						GrigliaUtils.left.Invalidate();
						GrigliaUtils.right.Invalidate();

						break;
				}

				return true;
			}
			else
				return true;
		}

        /// <summary>
        /// A null appunto or a null GrigliaUtils.copiata adds a "no notes" placeholder instead of a
        /// note. Each real note's layout gets Id = count + 1 before being added. deleteNote and the
        /// RightOf rules rely on the note at index i having Id i + 1.
        /// </summary>
        public void addAppunto(Appunto appunto)
        {
            // With no notes yet, the container may still hold the placeholder, so it is cleared
            // first.
            if (GrigliaUtils.celleCopiateLL.Count == 0)
                contAppunti.RemoveAllViews();

            LinearLayout l = new LinearLayout(this);
            l.Id = GrigliaUtils.celleCopiateLL.Count + 1;
            RelativeLayout.LayoutParams llp = new RelativeLayout.LayoutParams(celleAppunti.LayoutParameters.Width, celleAppunti.LayoutParameters.Height);
            // The first note aligns to the parent's left, and each later one sits right of the
            // previous note, whose Id equals the current count.
            if (GrigliaUtils.celleCopiateLL.Count == 0)
                llp.AddRule(LayoutRules.AlignParentLeft);
            else
                llp.AddRule(LayoutRules.RightOf, GrigliaUtils.celleCopiateLL.Count);
            l.LayoutParameters = llp;

            CellaView appuntocv = new CellaView(this);

            bool vuoto = false;

            // The note starts at 90% of the strip cell and is then fitted to the copied cell's
            // aspect ratio below.
            int dimx = (int)(celleAppunti.LayoutParameters.Width * 0.9);
            int dimy = (int)(celleAppunti.LayoutParameters.Height * 0.9);


            if (GrigliaUtils.copiata != null && appunto != null)
            {
                appuntocv.cloneCop(GrigliaUtils.copiata);

                if (!Directory.Exists(GrigliaUtils.pathBase + "/Appunti/"))
                    Directory.CreateDirectory(GrigliaUtils.pathBase + "/Appunti/");
                if (!Directory.Exists(GrigliaUtils.pathBase + "/Appunti/" + appunto.id + "/"))
                    Directory.CreateDirectory(GrigliaUtils.pathBase + "/Appunti/" + appunto.id + "/");

                // Sound files are copied from the grid's Suoni folder into the shared Appunti
                // folder, not the per-note one. Files already present are left alone.
                List<string> suoni = appuntocv.GetNomiSuoni();

                if (suoni != null && suoni.Count > 0)
                {
                    string pathSuoni = GrigliaUtils.pathStrutture+"/Griglie/"+GrigliaUtils.parent.nomeGriglia+"/Suoni/";

                    foreach (string s in suoni)
                    {
                        if (!File.Exists(GrigliaUtils.pathBase + "/Appunti/" + s))
                        {
                            File.Copy(pathSuoni + s, GrigliaUtils.pathBase + "/Appunti/" + s);
                        }
                    }
                }
                
                if (appuntocv.pathImmagine != null && appuntocv.pathImmagine!="")
                {
                    string fileName = appuntocv.pathImmagine.Split('/').Last();

                    // The image is copied into the per-note folder, and pathImmagine is repointed
                    // there only when the copy actually happens. If the target already exists, or
                    // the source is missing, the path is left unchanged.
                    if (!File.Exists(GrigliaUtils.pathBase + "/Appunti/" + appunto.id + "/" + fileName))
                    {
                        if (File.Exists(appuntocv.pathImmagine))
                        {
                            File.Copy(appuntocv.pathImmagine, GrigliaUtils.pathBase + "/Appunti/" + appunto.id + "/" + fileName);
                            appuntocv.pathImmagine = GrigliaUtils.pathBase + "/Appunti/" + appunto.id + "/" + fileName;
                        }
                    }
                }

                appuntocv.cellaIn = CellaIn.BlackCell;

                int w = (int)appuntocv.LayoutParameters.Width;
                int h = (int)appuntocv.LayoutParameters.Height;

                // This keeps the cell's aspect ratio within the strip slot. For example, with a
                // 200x100 slot (start 180x90), a 300x100 cell becomes 180x60. A 100x300 cell takes
                // the h > w branch: dimx = 100*90/300 = 30, giving 30x90.
                if (w >= h)
                {
                    dimy = dimx * h / w;
                    if (dimy > celleAppunti.LayoutParameters.Height)
                    {
                        dimx = w * dimy / h;
                        dimy = celleAppunti.LayoutParameters.Height;
                    }
                }

                if (h > w)
                {
                    dimx = w * dimy / h;
                    if (dimx > celleAppunti.LayoutParameters.Width)
                    {
                        dimy = dimx * h / w;
                        dimx = celleAppunti.LayoutParameters.Width;
                    }
                }

                // Font scaling must run before the LayoutParameters are replaced below, because it
                // divides by the cell's original height. The base size is halved and multiplied by
                // dimy over that height, then truncated.
                float sizeFont = appuntocv.Xml_sizeFont * DialogUtils.rapportoDimensioni / 2;

                appuntocv.sizeFontAppunto = (float)System.Math.Truncate((float)sizeFont * dimy / appuntocv.LayoutParameters.Height);
                appuntocv.rapportoDimensioniAnteprima = (float)grigliaView.LayoutParameters.Height / (float)GrigliaUtils.copiata.LayoutParameters.Height;
                appuntocv.LayoutParameters = new ViewGroup.LayoutParams(dimx, dimy);                
            }
            else
            {
                vuoto = true;
            }

            l.SetGravity(GravityFlags.Center);
            l.SetVerticalGravity(GravityFlags.CenterVertical);

            if (vuoto == false)
            {                
                ImageView cestino = new ImageView(this);
                // The trash icon is a square a quarter of the slot height, placed at 75% of that
                // height and hidden until a drag starts.
                cestino.LayoutParameters = new ViewGroup.LayoutParams((int) (celleAppunti.LayoutParameters.Height*0.25),
                                                                        (int) (celleAppunti.LayoutParameters.Height * 0.25));
                cestino.SetY((int)(celleAppunti.LayoutParameters.Height*0.75));
                cestino.Visibility = ViewStates.Invisible;
                bool eliminando = false;

                // Dragging a note downward deletes it. The opacity falls as the note moves down,
                // and a release below 0.5 confirms the deletion.
                l.Touch += delegate (object sender, View.TouchEventArgs e)
                {
                    // lastpos is local to each touch event, so it is always 0 in the restoring
                    // branches, which put the note back at Y 0.
                    float lastpos = 0;
                    float lastY = l.GetY();
                    switch (e.Event.Action)
                    {
                        case MotionEventActions.Down:                            
                            lastpos = l.GetY();
                            appuntoY = e.Event.GetY();
                            cestino.SetImageResource(Resource.Drawable.eliminaAppunto);
                            cestino.SetX(l.GetX() + l.Width / 2 - cestino.LayoutParameters.Width / 2);
                            cestino.Visibility = ViewStates.Visible;
                            // If the trash icon is already in the container, AddView throws, so it
                            // is removed and added again.
                            try
                            {
                                contAppunti.AddView(cestino);
                            } catch
                            {
                                contAppunti.RemoveView(cestino);
                                contAppunti.AddView(cestino);
                            }
                            // Stops the strip's parent from intercepting the vertical drag while
                            // the gesture is in progress.
                            celleAppunti.RequestDisallowInterceptTouchEvent(true);

                            break;
                        case MotionEventActions.Move:

                            // The event Y is relative to the moved note, so the new top is its
                            // current Y plus the finger's displacement from the Down point.
                            float newpos = lastY + e.Event.GetY() - (float)appuntoY;

                            if (newpos > 0)
                            {
                                l.SetY(newpos);
                                // Opacity is 1/(1 + newpos/(1 + appuntoY)). For example, with
                                // appuntoY 49, a 50 px drag gives 0.5, the deletion threshold. The
                                // cell also shrinks by newpos in both dimensions.
                                l.Alpha = 1 / (float)(1 + (float)newpos / (1 + (float)appuntoY));
                                appuntocv.LayoutParameters = new LinearLayout.LayoutParams(dimx - (int)newpos, dimy - (int)newpos);                                
                                l.Invalidate();
                            }

                            if (l.Alpha < 0.5)
                            {
                                cestino.SetImageResource(Resource.Drawable.eliminaAppunto2);
                            }
                            else
                            {
                                cestino.SetImageResource(Resource.Drawable.eliminaAppunto);
                            }

                            break;
                        case MotionEventActions.Cancel:
                        case MotionEventActions.Outside:
                            l.SetY(lastpos);
                            l.Alpha = 1;
                            appuntocv.LayoutParameters = new LinearLayout.LayoutParams(dimx, dimy);
                            celleAppunti.RequestDisallowInterceptTouchEvent(false);
                            cestino.Visibility = ViewStates.Invisible;
                            contAppunti.RemoveView(cestino);
                            break;

                        case MotionEventActions.Up:
                            // eliminando blocks a second deletion while the trash animation is
                            // still running.
                            if (eliminando)
                                break;
                            if (l.Alpha < 0.5)
                            {
                                eliminando = true;
                                // This background thread runs 30 steps 50 ms apart, about 1.5
                                // seconds. The tilt rises by 2 degrees per step until
                                // righeIniziali, then falls back. Rotation is set through
                                // RunOnUiThread because views may only be touched on the UI
                                // thread.
                                Thread thread = new Thread(() =>
                                {
                                    for (int i = 0; i < 30; i++)
                                    {
                                        float deg = 0;
                                        if (i < righeIniziali)
                                            deg = (float)(i * 2);
                                        else
                                            deg = (float) (20 - (i- righeIniziali) * 2);

                                        RunOnUiThread(new Action(() => cestino.Rotation = deg));

                                        Thread.Sleep(50);
                                    }

                                    RunOnUiThread(new Action(() => {
                                        contAppunti.RemoveView(cestino);
                                        // l.Id is read when the animation ends, so any renumbering
                                        // from an earlier deletion is already applied.
                                        deleteNote(l.Id);
                                    }));
                                });
                                
                                thread.Start();
                            }
                            else
                            {
                                l.SetY(lastpos);
                                l.Alpha = 1;
                                appuntocv.LayoutParameters = new LinearLayout.LayoutParams(dimx, dimy);
                                celleAppunti.RequestDisallowInterceptTouchEvent(false);
                                cestino.Visibility = ViewStates.Invisible;
                                contAppunti.RemoveView(cestino);
                            }
                            break ;
                    }
                };

                
                l.AddView(appuntocv);
                GrigliaUtils.celleCopiateLL.Add(l);
                contAppunti.AddView(l);

                // Posted so the new layout has been placed before setCorrentNote reads its Left to
                // scroll there.
                contAppunti.Post(new Action(() =>
                {
                    setCorrentNote(GrigliaUtils.celleCopiateLL.Count - 1);
                }));
            }
            else
            {
                TextView ct = new TextView(this);

                ct.Gravity = GravityFlags.Center;
                ct.Text = Resources.GetString(Resource.String.vNoNote);
                DialogUtils.InitializeHeadFont(ct, (int)(DialogUtils.dm.WidthPixels * 1.25));
                
                l.AddView(ct);
                contAppunti.AddView(l);
            }

        }

        /// <summary>
        /// id is the 1-based layout Id. celleCopiate and celleCopiateLL are both trimmed at index
        /// id - 1, so they must stay index-aligned. A value past the list does nothing, including
        /// no toast.
        /// </summary>
        public void deleteNote(int id)
        {
            if (GrigliaUtils.celleCopiateLL.Count > id-1)
            {
                LinearLayout remove = GrigliaUtils.celleCopiateLL[id - 1];

                contAppunti.RemoveView(remove);

                GrigliaUtils.celleCopiate.RemoveAt(id - 1);
                GrigliaUtils.celleCopiateLL.RemoveAt(id - 1);

                // Later notes move down one position, so their Ids drop by one to keep Id = index
                // + 1.
                for (int i = id - 1; i < GrigliaUtils.celleCopiateLL.Count; i++)
                {
                    if (GrigliaUtils.celleCopiateLL[i].Id > id)
                        GrigliaUtils.celleCopiateLL[i].Id--;
                }

                // The RightOf rules are rebuilt from the removed position onward. Index i is
                // placed right of Id i, which after renumbering belongs to the note at index i -
                // 1.
                for (int i = id - 1; i < GrigliaUtils.celleCopiateLL.Count; i++)
                {
                    RelativeLayout.LayoutParams llp = new RelativeLayout.LayoutParams(celleAppunti.LayoutParameters.Width, celleAppunti.LayoutParameters.Height);                    
                    if (i == 0)
                        llp.AddRule(LayoutRules.AlignParentLeft);
                    else
                        llp.AddRule(LayoutRules.RightOf, i);
                    GrigliaUtils.celleCopiateLL[i].LayoutParameters = llp;
                }

                if (GrigliaUtils.celleCopiateLL.Count > 0)
                {
                    // Selects the note that moved into the deleted slot, or the previous one if
                    // the last note was removed. It is posted so that layout has finished before
                    // scrolling.
                    contAppunti.Post(new Action(() => {
                        if (id - 1 < GrigliaUtils.celleCopiateLL.Count)
                            setCorrentNote(id - 1);
                        else
                            setCorrentNote(id - 2);
                    }));
                }
                else
                {
                    // With no notes left, nothing can be pasted: the copied cell is cleared, both
                    // paste buttons are hidden and the placeholder is shown.
                    GrigliaUtils.copiata = null;
                    incollaCella.Visibility = ViewStates.Gone;
                    incollaContenuti.Visibility = ViewStates.Gone;
                    addAppunto(null);
                }

                celleAppunti.RequestDisallowInterceptTouchEvent(false);

                Toast.MakeText(this, Resource.String.tMsgNoteDeleted, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Indexes outside the list are ignored. The note's CellaView is child 0 of its layout,
        /// because addAppunto adds it first.
        /// </summary>
        public void setCorrentNote(int index)
        {
            if (index >= 0 && index < GrigliaUtils.celleCopiateLL.Count)
            {
                GrigliaUtils.copiata = (CellaView)GrigliaUtils.celleCopiateLL[index].GetChildAt(0);
                celleAppunti.SmoothScrollTo(GrigliaUtils.celleCopiateLL[index].Left, 0);
                GrigliaUtils.copiataAttuale = index;
            }
        }

        public void initializeHeadFont(TextView lbl, int totalwidth)
        {
            // The divide is done on integers before the cast, so a width of 1000 gives a 12 px
            // text size, not 12.5.
            lbl.SetTextSize(Android.Util.ComplexUnitType.Px, (float)(totalwidth / 80));
        }

        public void initializeTextSize(TextView lbl, int totalwidth)
        {
            lbl.SetTextSize(Android.Util.ComplexUnitType.Px, (float)(totalwidth / 80));
        }
    }
}
