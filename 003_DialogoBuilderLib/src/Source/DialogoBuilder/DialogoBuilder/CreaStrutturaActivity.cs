/*
 * Part of the structure editor activity: it shows a horizontal chain of grid previews (anteprime),
 * one per level, where the selected cell of each level (kept in selectionHistory at the same
 * index) jumps to the grid shown at the next level. CaricaGrigliaIn fills a GrigliaView from a
 * Grid model, eliminaAnteprime trims every level after a given index, and RicaricaGriglia redraws
 * each preview showing a changed grid. After a refresh, VerificaCollegamenti walks the chain and
 * cuts it back at the first level whose jump no longer leads to the next one. OnActivityResult
 * ties these together when the grid editor returns: it writes a "Salta a Griglia" command into
 * both the preview cell and the model grid in attuale, saves and reloads that grid from its .dgr
 * file, then refreshes and verifies the previews. The remaining members handle margin-based
 * positioning, restarting the activity, and the rename and new-grid name popups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.Timers;
using Android.Content.PM;

using Base;
using DraveBex;

namespace DialogoBuilderLib
{
	public partial class CreaStrutturaActivity : ICreaStrutturaActivity, View.IOnTouchListener
	{
		/// <summary>
		/// Renders grid g into gv. When g is null, the view instead becomes a dark blue placeholder
		/// showing a jump-back or jump-forward icon, chosen by reqCode 10003 or 10004; any other
		/// code leaves the image empty.
		/// </summary>
		public void CaricaGrigliaIn(Grid g, GrigliaView gv, int reqCode)
		{
			if (g != null)
			{
				// With no target view, a new empty preview is appended under the cell selected at
				// level PadreAttuale, and reqCode is reset so it no longer names an existing slot.
				if (gv == null)
				{
					gv = AggiungiGrigliaVuota(-1, g.name, selectionHistory[PadreAttuale].ID);
					reqCode = -1;
				}

				// A grid-level jump makes the whole preview clickable; the HasOnClickListeners
				// check keeps a reload from stacking a second handler on the same view.
				if (g.haSalta())
				{
					gv.comando = g.getSalto();


					if (!gv.HasOnClickListeners)
					{
						gv.Click += (object sender, EventArgs e) =>
						{
							performGrigliaClick(g.name);
						};
					}
				}


				// Existing cells are removed first because the cells are rebuilt from the model
				// below; Loaded marks the view as filled.
				gv.RemoveAllViews();
				gv.Loaded = true;


				gv.sfondoPath = null;
				gv.backColor1 = new Color(g.backColor);

				if (g.pathBackground != "" && g.pathBackground != null)
				{
					gv.sfondoPath = GrigliaUtils.pathStrutture + "/Griglie/" + g.name + "/Immagini/" + g.pathBackground;
					gv.estendi = g.backgroundExtend;
					gv.mantieniProporzioni = g.backgroundProportion;
					gv.primoDisegno = true;
				}

				List<CellaView> c = gv.inserisciCelle(g.name, g.cells, g.columns, g.rows, this);
				// Each new cell is tagged as living inside a preview. A click on a Normale cell
				// first clears the Selected and storic flags on every cell of g, so only one cell
				// stays highlighted before performCellClick rebuilds the following levels.
				foreach (CellaView cellaView in c)
				{
					cellaView.cellaIn = CellaIn.grigliaDentroGriglia;
					cellaView.Click += (a, b) =>
					{
						if (cellaView.tipo == TipoCella.Normale)
						{
							if (cellaView != null)
							{
								// Deseleziona ogni cella prima di rigenerare la struttura anteprima.
								foreach (CellaView cData in g.viewCelle)
								{
									if (cData.Selected)
									{
										cData.Selected = false;
										if (cData.storic)
											cData.storic = false;
									}
								}

								performCellClick(cellaView, g.name);
							}
						}
					};
				}
			}
			else
			{
				gv.backColor1 = Color.DarkBlue;

				ImageView img = new ImageView(this);
				img.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

				//Controllo se è un salta indietro.
				if (reqCode == 10003)
				{
					img.SetImageResource(Resource.Drawable.saltaaprecedentebig);
				}

				//Controllo se non è un salta indietro.
				if (reqCode == 10004)
				{
					img.SetImageResource(Resource.Drawable.saltaasuccessivabig);
				}

				gv.AddView(img);
			}
		}

		/// <summary>
		/// Removes every level after startIndex. The loop only counts iterations and always removes
		/// index startIndex + 1, because each removal shifts the later levels down. Example: with 5
		/// previews and startIndex 1, it runs for i = 2, 3, 4 and leaves levels 0 and 1.
		/// </summary>
		public void eliminaAnteprime(int startIndex)
		{
			int length = this.anteprime.Count;
			for (int i = startIndex + 1; i < length; i++)
			{
				// The grid view sits at child 1 of the preview's inner LinearLayout; it is read
				// before the layout is emptied, for use when the history slot holds no cell.
				LinearLayout linearLayoutCreatore = (LinearLayout)((ScrollView)this.anteprime[startIndex + 1]).GetChildAt(0);
				GrigliaView gridDentro = linearLayoutCreatore.GetChildAt(1) as GrigliaView;
				linearLayoutCreatore.RemoveAllViews();

				((ScrollView)this.anteprime[startIndex + 1]).RemoveAllViews();
				basecenter.RemoveView((ScrollView)this.anteprime[startIndex + 1]);

				if (this.anteprime.Count > startIndex + 1)
					this.anteprime.RemoveAt(startIndex + 1);

				// The history entry at the same level is deselected and dropped together with its
				// preview, so that both lists stay aligned by level.
				if (selectionHistory.Count > startIndex + 1)
				{

					if (this.selectionHistory[startIndex + 1] != null)
					{
						this.selectionHistory[startIndex + 1].Selected = false;
						this.selectionHistory[startIndex + 1].storic = false;
					}
					else
					{
						gridDentro.Selected = false;
					}

					this.selectionHistory.RemoveAt(startIndex + 1);
				}
			}

			// A negative startIndex (such as -1) removes everything from level 0 on; it is clamped
			// here only so that the scroll target is a valid index.
			if (startIndex < 0)
				startIndex = 0;

			if (this.anteprime.Count > startIndex)
			{
				this.scroll_cell.SmoothScrollTo(this.anteprime[startIndex].Left, 0);
			}
			this.img_down_middle.SetX(max);

			//Ricontrolliamo di mettere l'add button al posto giusto
			AggiungiGrigliaVuota(-1, this.Resources.GetString(Resource.String.vEmpty), -1);

			ImpostaBottoni(false, true);
			this.FiglioAttuale = -1;
		}

		/// <summary>
		/// Verifica i collegamenti nelle anteprime. Se ne trova uno già eliminato, ritorna indietro automaticamente e elimina il resto delle anteprime.
		/// </summary>
		/// <param name="griglia">La griglia per comparare anteprime e il file griglie originali.</param>
		public void VerificaCollegamenti(Grid griglia)
		{
			// id is the grid's index in attuale and is compared with GrigliaView.Id, so preview
			// ids are grid indexes. The loop checks pairs of levels (i - 1, i) up to the
			// second-to-last preview.
			int id = attuale.IndexOf(griglia.name);
			int growingMax = anteprime.Count;
			if (id == -1)
				return;

			for (int i = 1; i < anteprime.Count - 1; i++)
			{
				GrigliaView gv1 = (GrigliaView)((LinearLayout)((ScrollView)anteprime[i - 1]).GetChildAt(0)).GetChildAt(1);
				if (gv1.Id == id)
				{
					// The grid at level i - 1 was just rebuilt, so the cell remembered in the
					// history is looked up again by ID in the new views and put back as the
					// selected, storic entry.
					if (selectionHistory[i - 1] != null)
					{
						bool salto = false;
						for (int j = 0; j < gv1.ChildCount; j++)
						{
							CellaView b = (CellaView)gv1.GetChildAt(j);
							if (b.ID == selectionHistory[i - 1].ID)
							{
								b.Selected = true;
								b.storic = true;
								selectionHistory[i - 1] = b;
								salto = true;
								break;
							}
						}

						GrigliaView gv2 = (GrigliaView)((LinearLayout)((ScrollView)anteprime[i]).GetChildAt(0)).GetChildAt(1);
						// The link counts as lost if the cell is gone, if its jump points to
						// another grid than the one shown at level i, or if its special jump
						// (10002) targets the main grid but level i shows a different one.
						if ((!salto || attuale.IndexOf(selectionHistory[i - 1].getSalto()) != gv2.Id) || (selectionHistory[i - 1].getSaltoSpeciale() == 10002 && gv2.Id != attuale.IndexOf(attuale.Name)))
						{
							ImpostaBottoni(false, false);
							PadreAttuale = i - 1;
							scroll_cell.SmoothScrollTo(anteprime[PadreAttuale].Left, 0);
							Toast.MakeText(this, Resource.String.tMsgLostLink, ToastLength.Long).Show();

							// The trimming is posted so that it runs after the scroll has started
							// and after this loop has returned, not while the chain is being
							// walked.
							scroll_cell.Post(() =>
							{
								eliminaAnteprime(PadreAttuale);
							});
							return;
						}
					}
					else
					{
						// With no history cell, the link comes from the grid's own jump. A "Salta
						// a Home" jump must lead to the structure's main grid.
						GrigliaView gv = (GrigliaView)((LinearLayout)((ScrollView)anteprime[i - 1]).GetChildAt(0)).GetChildAt(1);
						if (attuale.IndexOf(gv.getSalto()) != ((GrigliaView)((LinearLayout)anteprime[i].GetChildAt(0)).GetChildAt(1)).Id || gv.getSalto() == "Salta a Home" && ((GrigliaView)((LinearLayout)anteprime[i].GetChildAt(0)).GetChildAt(1)).Id != attuale.IndexOf(attuale.Name))
						{
							ImpostaBottoni(false, false);
							PadreAttuale = i - 1;
							scroll_cell.SmoothScrollTo(anteprime[PadreAttuale].Left, 0);
							Toast.MakeText(this, Resource.String.tMsgLostLink, ToastLength.Short).Show();

							scroll_cell.Post(() =>
							{
								eliminaAnteprime(PadreAttuale);
							});
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reloads every preview whose Id equals idInteressato and invalidates the cells of the
		/// others so they redraw. It covers level 0, then levels 1 to Count - 3, then the last
		/// preview.
		/// </summary>
		public void RicaricaGriglia(Grid griglia, int idInteressato)
		{
			GrigliaView gv = (GrigliaView)((LinearLayout)((ScrollView)anteprime[0]).GetChildAt(0)).GetChildAt(1);
			if (gv.Id == idInteressato)
			{
				CaricaGrigliaIn(griglia, gv, gv.Id);
			}
			else
			{
				for (int j = 0; j < gv.ChildCount; j++)
					gv.GetChildAt(j).Invalidate();
			}
			for (int i = 1; i < anteprime.Count - 2; i++)
			{
				gv = (GrigliaView)((LinearLayout)((ScrollView)anteprime[i]).GetChildAt(0)).GetChildAt(1);
				if (gv.Id == idInteressato)
				{
					CaricaGrigliaIn(griglia, gv, gv.Id);
				}
				else
				{
					for (int j = 0; j < gv.ChildCount; j++)
						gv.GetChildAt(j).Invalidate();
				}
			}
			try
			{
				// In the last preview, grid views sit at the odd child indexes 1, 3, 5 and so on.
				// Any exception here is ignored, so a last preview with another layout just stays
				// as it is.
				for (int i = 1; i < ((LinearLayout)((ScrollView)anteprime[anteprime.Count - 1]).GetChildAt(0)).ChildCount; i += 2)
				{
					gv = (GrigliaView)((LinearLayout)((ScrollView)anteprime[anteprime.Count - 1]).GetChildAt(0)).GetChildAt(i);
					if (gv.Id == idInteressato)
					{
						CaricaGrigliaIn(griglia, gv, gv.Id);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Does nothing for a null grid or for a name that is not in attuale. The main grid can
		/// also be shown under the fixed Id 10002, so it is reloaded under that Id as well as under
		/// its index.
		/// </summary>
		public void RicaricaGriglia(Grid griglia)
		{
			if (griglia == null)
				return;

			int id = attuale.IndexOf(griglia.name);
			if (id == -1)
				return;
			if (griglia.name == attuale.Name)
				RicaricaGriglia(griglia, 10002);
			RicaricaGriglia(griglia, id);
		}

		/// <summary>
		/// Scans the Griglie folder of the structure. Each folder name, taken as the path with the
		/// prefix removed, that attuale does not yet know is passed to attuale.griglie.Add, and any
		/// exception from that call is ignored.
		/// </summary>
		public void AggiornaStrutturaAttuale()
		{
			string[] griglieInCartella = Directory.GetDirectories(GrigliaUtils.pathStrutture + "/Griglie/");
			List<string> daAggiungere = new List<string>();
			foreach (string s in griglieInCartella)
			{
				if (Directory.Exists(s))
				{
					string name = s.Replace(GrigliaUtils.pathStrutture + "/Griglie/", "");
					if (attuale.IndexOf(name) == -1)
						daAggiungere.Add(name);
				}
			}
			foreach (string s in daAggiungere)
			{
				try
				{
					attuale.griglie.Add(s);
				}
				catch { }
			}
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			try
			{
				// rapportoDimensioni is one percent of dimHeight; for example, a height of 1200
				// gives 12.
				DialogUtils.rapportoDimensioni = dimHeight / 100f;
			}
			catch (Exception ex)
			{
				DialogUtils.SaveError(GetType().ToString(), ex.Message + "\n" + ex.Data);
			}
			// Ok results carry the saved grid's file in "PathXML" and a "Renamed" flag. Both
			// branches below work on the level PadreAttuale.
			if (resultCode == Result.Ok && data != null)
			{
				try { AggiornaStrutturaAttuale(); } catch (Exception ex) { DialogUtils.SaveError(GetType().ToString(), ex.Message + "\n" + ex.Data); }
				string path = data.GetStringExtra("PathXML");
				bool renamed = data.GetBooleanExtra("Renamed", false);
				// requestCode equals FiglioAttuale when the grid returned is the one already shown
				// as the current child level.
				if (requestCode == FiglioAttuale)
				{
					try
					{
						Grid griglia = Grid.Carica(path, this);
						CellaView cdaellim = null;
						int lastchanged = -1;
						GrigliaView gvdaellim = (GrigliaView)((LinearLayout)((ScrollView)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1);
						// Every selected cell of the parent preview gets its jump replaced, or a
						// jump added, pointing at the returned grid. Note that cdaellim ends up as
						// the last child visited, so it is non-null whenever the parent preview
						// has any cell.
						for (int d = 0; d < gvdaellim.ChildCount; d++)
						{
							cdaellim = (CellaView)gvdaellim.GetChildAt(d);
							if (cdaellim.Selected)
							{
								lastchanged = cdaellim.ID;
								if (cdaellim.haSalta())
								{
									cdaellim.rimpiazzaSalto(new List<string>() { "Salta a Griglia", griglia.name });
								}
								else
									cdaellim.comandi.Add(new List<string>() { "Salta a Griglia", griglia.name });

								// The preview Id 10002 stands for the main grid, so it is mapped
								// back to the main grid's index before the model list is used.
								int id = gvdaellim.Id;
								if (id == 10002)
									id = attuale.IndexOf(attuale.Name);

								foreach (CellaView c1 in attuale.griglie[id].viewCelle)
								{
									if (c1.ID == cdaellim.ID)
									{
										if (c1.haSalta())
										{
											c1.rimpiazzaSalto(new List<string>() { "Salta a Griglia", griglia.name });
										}
										else
										{
											c1.comandi.Add(new List<string>() { "Salta a Griglia", griglia.name });
										}
										break;
									}
								}
								// The edited model grid is saved and then read back from
								// pathStrutture/Griglie/<name>/<name>.dgr, so the list holds the
								// saved state.
								attuale.griglie[id].Salva();

								attuale.griglie[id] = Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + attuale.griglie[id].name + "/"+ attuale.griglie[id].name + ".dgr", this);
							}
						}
						// A requestCode that is already an index replaces that grid and reloads
						// the child preview in a background task. Otherwise the grid is appended,
						// and a new preview is created for it unless it was renamed.
						if (requestCode <= attuale.griglie.Count - 1)
						{
							attuale.griglie[requestCode] = griglia;

							LinearLayout linearLayoutCreatore = (LinearLayout)((ScrollView)anteprime[PadreAttuale + 1]).GetChildAt(0);
							GrigliaView gv = (GrigliaView)linearLayoutCreatore.FindViewById(FiglioAttuale);

							if (cdaellim != null && !renamed)
							{
								new CaricaGrigliaInTask(this, requestCode, griglia.name, griglia, gv, lastchanged).Execute();
							}
						}
						else
						{
							if (cdaellim != null)
							{
								attuale.griglie.Add(griglia);
								if (!renamed)
									CaricaGrigliaIn(griglia, AggiungiGrigliaVuota(requestCode, griglia.name, lastchanged), requestCode);
							}
						}
						// After a rename, the whole chain is cut back to level 0 and the main grid
						// is reloaded, since stored names and jumps may have changed.
						if (renamed)
						{
							Toast.MakeText(this, Resource.String.tMsgAlertGridRenamed, ToastLength.Short).Show();
							PadreAttuale = 0;
							scroll_cell.SmoothScrollTo(anteprime[PadreAttuale].Left, 0);

							scroll_cell.Post(() =>
							{
								eliminaAnteprime(PadreAttuale);
							});

							RicaricaGriglia(attuale.griglie[attuale.IndexOf(attuale.Name)]);
							img_down_middle.SetX(0);
						}
						else
						{
							FiglioAttuale = requestCode;
							RicaricaGriglia(griglia);


							VerificaCollegamenti(griglia);
						}
					}
					catch (Exception ex)
					{
						DialogUtils.SaveError(GetType().ToString(), ex.Message + "\n" + ex.Data);
					}
				}
				else
				{
					try
					{
						// This branch handles two cases. If the parent level itself shows the grid
						// returned, that grid is simply reloaded into its view; if not, a new grid
						// was created from the selected history cell.
						if (((GrigliaView)((LinearLayout)((ScrollView)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1)).Id == requestCode || ((GrigliaView)((LinearLayout)((ScrollView)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1)).Id == 10002 && requestCode == attuale.IndexOf(attuale.Name))
						{
							Grid griglia = Grid.Carica(path, this);
							if (attuale.griglie.Count > requestCode)
								attuale.griglie[requestCode] = griglia;
							else
								attuale.griglie.Add(griglia);
							CaricaGrigliaIn(griglia, (GrigliaView)((LinearLayout)((ScrollView)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1), attuale.IndexOf(griglia.name));
							btnmodificagriglia.SetTextColor(Color.Black);
							btnmodificagriglia.Clickable = true;
							RicaricaGriglia(griglia);
							VerificaCollegamenti(griglia);
						}
						else
						{
							Grid griglia = Grid.Carica(path, this);
							GrigliaView gv = (GrigliaView)((LinearLayout)((ScrollView)anteprime[PadreAttuale]).GetChildAt(0)).GetChildAt(1);

							// The jump is written both on the history cell and on the matching
							// cell of the model grid, which is then saved and reloaded like in the
							// branch above.
							if (selectionHistory[PadreAttuale].Selected)
							{
								if (selectionHistory[PadreAttuale].haSalta())
								{
									selectionHistory[PadreAttuale].rimpiazzaSalto(new List<string>() { "Salta a Griglia", griglia.name });
								}
								else
									selectionHistory[PadreAttuale].comandi.Add(new List<string>() { "Salta a Griglia", griglia.name });
							}
							int id = gv.Id;
							if (id == 10002)
								id = attuale.IndexOf(attuale.Name);
							foreach (CellaView c1 in attuale.griglie[id].viewCelle)
							{
								if (c1.ID == selectionHistory[PadreAttuale].ID)
								{
									if (c1.haSalta())
										c1.rimpiazzaSalto(new List<string>() { "Salta a Griglia", griglia.name });
									else
										c1.comandi.Add(new List<string>() { "Salta a Griglia", griglia.name });
									break;
								}
							}

							attuale.griglie[id].Salva();

							attuale.griglie[id] = Grid.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + attuale.griglie[id].name + "/" + attuale.griglie[id].name + ".dgr", this);

							attuale.griglie.Add(griglia); //Aggiungo la griglia alla lista delle griglie finora aperte.


							// The cell is deselected and then clicked again through
							// performCellClick, so that the child levels are rebuilt with the new
							// link.
							selectionHistory[PadreAttuale].storic = false;
							selectionHistory[PadreAttuale].Selected = false;

							if(!renamed)
								performCellClick(selectionHistory[PadreAttuale], attuale.griglie[id].name);

							if (renamed)
							{
								Toast.MakeText(this, Resource.String.tMsgAlertGridRenamed, ToastLength.Short).Show();
								PadreAttuale = 0;
								PadreAttuale = 0;
								scroll_cell.SmoothScrollTo(anteprime[PadreAttuale].Left, 0);

								scroll_cell.Post(() =>
								{
									eliminaAnteprime(PadreAttuale);
								});


								RicaricaGriglia(attuale.griglie[attuale.IndexOf(attuale.Name)]);

								img_down_middle.SetX(0);
							}
							else
							{
								RicaricaGriglia(griglia);
								VerificaCollegamenti(griglia);
							}
						}
					}
					catch (Exception ex)
					{
						DialogUtils.SaveError(GetType().ToString(), ex.Message + "\n" + ex.Data);
					}
				}
			}
			else if (resultCode == Result.Canceled)
			{
				try
				{
					// A cancelled editor can still report a rename. The chain is then cut back to
					// level 0 at once, not posted, and the main grid is reloaded.
					if (data != null)
					{
						bool renamed = data.GetBooleanExtra("Renamed", false);
						if (renamed)
						{
							Toast.MakeText(this, Resource.String.tMsgAlertGridRenamed, ToastLength.Short).Show();
							PadreAttuale = 0;
							eliminaAnteprime(0);
							img_down_middle.SetX(0);
							RicaricaGriglia(attuale.griglie[attuale.IndexOf(attuale.Name)]);
						}
					}
				}
				catch (Exception ex)
				{
					DialogUtils.SaveError(GetType().ToString(), ex.Message + "\n" + ex.Data);
				}
			}
		}

		/// <summary>
		/// Copies the current margins and sets left to x and right to x plus the width. For a width
		/// of 200 and x of 50, the margins become 50 and 250. The result is applied as
		/// RelativeLayout parameters.
		/// </summary>
		public static void setLayoutX(View v, int x)
		{
			ViewGroup.MarginLayoutParams p = new ViewGroup.MarginLayoutParams(v.LayoutParameters);
			p.SetMargins(x, p.TopMargin, x + p.Width, p.BottomMargin);
			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(p);
			v.LayoutParameters = lp;
		}

		/// <summary>
		/// Same as the previous method, but it also sets the top margin to y.
		/// </summary>
		public static void setLayoutX(View v, int x, int y)
		{
			ViewGroup.MarginLayoutParams p = new ViewGroup.MarginLayoutParams(v.LayoutParameters);
			p.SetMargins(x, y, x + p.Width, p.BottomMargin);
			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(p);
			v.LayoutParameters = lp;
		}

		/// <summary>
		/// Changes only the top margin and keeps the other three.
		/// </summary>
		public static void setLayoutY(View v, int y)
		{
			ViewGroup.MarginLayoutParams p = new ViewGroup.MarginLayoutParams(v.LayoutParameters);
			p.SetMargins(p.LeftMargin, y, p.RightMargin, p.BottomMargin);
			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(p);
			v.LayoutParameters = lp;
		}

		/// <summary>
		/// Starts a new instance of this activity on
		/// &lt;pathBase&gt;/Strutture/&lt;name&gt;/&lt;name&gt;.dsrt in Mode 1, then finishes the
		/// current one.
		/// </summary>
		protected virtual void Reload(string name)
		{
			Intent i = new Intent(this, typeof(CreaStrutturaActivity));
			i.PutExtra("PathXML", GrigliaUtils.pathBase + "/Strutture/" + name + "/" + name + ".dsrt");
			i.PutExtra("Mode", 1);
			this.StartActivity(i);
			this.Finish();
		}
		public void ShowModificaNomeStruttura(Context ctx)
		{
			// The popup is prefilled with the current name. An empty name or a name already in
			// nomiStrutture shows an alert and leaves the popup open; any other name closes it
			// after handling, even when an alert is shown.
			RenamePopup p = new RenamePopup(this, this.Resources.GetString(Resource.String.popupTitleStructName), this.Resources.GetString(Resource.String.popupBtnRename), true, attuale.Name, (name, popup) =>
			{
				if (name != "" && name != null && !DialogUtils.nomiStrutture.Contains(name))
				{
					if (!RegularExpressionUtils.IsValidGridNameString(name))
					{
						DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgHasSpecialChar), false, (res) =>
						{

						}, this);
					}
					else
					{
						bool insert = true;
						// The name may match the main grid's own name but not any other grid in
						// the structure.
						foreach (Grid g in attuale.griglie)
						{
							if (g.name == name && g.name != attuale.Name)
								insert = false;
						}
						if (!insert)
						{
							DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgStructAlreadyExists), false, (res) =>
							{

							}, this);
						}
						else
						{
							Java.IO.File f = new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/" + name);
							Java.IO.File strutturaVecchia = new Java.IO.File(GrigliaUtils.pathStrutture);

							// The structure folder is moved first. After that, pathStrutture and
							// the .dsrt path must point at the new folder before rinominaStruttura
							// and Structure.Carica run.
							Directory.Move(strutturaVecchia.Path, f.Path);

							GrigliaUtils.pathStrutture = f.Path;
							pathXmlStruttura = f.Path + "/" + name + ".dsrt";

							DialogUtils.rinominaStruttura(GrigliaUtils.pathBase + "/Strutture/" + name, attuale.Name, name, true);
							attuale = Structure.Carica(pathXmlStruttura);
							if (attuale != null)
							{
								attuale.Name = name;
								attuale.SalvaSoloXML();
								// When the main grid is found under the new name, the activity is
								// restarted. Otherwise only the level 0 title label is rewritten.
								if (attuale.IndexOf(attuale.Name) != -1)
									Reload(name);
								else
								{
									LinearLayout lCorrente = (LinearLayout)((LinearLayout)(((ScrollView)anteprime[0]).GetChildAt(0))).GetChildAt(0);
									TextView tCorrente = (TextView)lCorrente.GetChildAt(0);
									tCorrente.Text = "Livello 0 - " + name;
								}
							}

							Toast.MakeText(this, Resource.String.tMsgStructureRenamed, ToastLength.Short).Show();

							img_down_middle.SetX(0);
						}
					}
					popup.Cancel();
					popup.Dismiss();
				}
				else
				{
					if (DialogUtils.nomiStrutture.Contains(name))
						DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgStructAlreadyExists), false, (res) =>
						{

						}, this);
					else
						DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgInvalidStructName), false, (res) =>
						{

						}, this);
				}
			});
			p.Show();
		}

		protected virtual void ShowNomeGriglia(Context ctx, int cellaLink)
		{
			// Asks for the name of a new grid linked from cell cellaLink. The name must be
			// non-empty, contain only valid characters and differ from every non-null grid name;
			// only then is the popup closed and the grid editor opened.
			NamePopup p = new NamePopup(this, this.Resources.GetString(Resource.String.popupTitleGridName), this.Resources.GetString(Resource.String.popupBtnSaveGrid), true, (nuovonome, popup) =>
			{
				if (nuovonome != "" && nuovonome != null)
				{
					if (!RegularExpressionUtils.IsValidGridNameString(nuovonome))
					{
						DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgHasSpecialChar), false, (res) =>
						{

						}, this);
					}
					else
					{
						bool creare = true;
						foreach (Grid g in attuale.griglie)
						{
							if (g != null && g.name == nuovonome)
								creare = false;
						}

						if (!creare)
						{
							DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgGridAlreadyExists), false, (res) =>
							{

							}, this);
						}
						else
						{
							popup.Cancel();
							popup.Dismiss();
							GoToGrigliaActivity(cellaLink, nuovonome, 0);
						}
					}
				}
				else
					DialogUtils.UndismissableAlert(this.Resources.GetString(Resource.String.alertGenericTitle), this.Resources.GetString(Resource.String.alertMsgInvalidGridName), false, (res) =>
					{

					}, this);
			});
			p.Show();
			// doing is cleared as soon as the popup is shown, not when the user answers it.
			doing = false;
		}
	}
}
