/*
 * Builds the structure editor page. OnCreate sizes the header, the body and a horizontal strip of
 * preview columns from the screen metrics. It then either creates a new structure on disk (Mode 0)
 * or loads one from its XML path, and shows the main grid in the first column. In anteprime,
 * PadreAttuale is the focused parent column and FiglioAttuale the index of the grid it jumps to.
 * Releasing a touch on the strip snaps PadreAttuale to the nearest column. Grid clicks, jump
 * removal and saved jumps change the child shown next to it.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using Base;
using DraveBex;

namespace DialogoBuilderLib
{
	//pezzo principale della CreaStrutturaActivity: creazione della pagina, stato dell'albero delle anteprime e salti
	[Activity(Label = "Dialogo AAC", ScreenOrientation = ScreenOrientation.SensorLandscape)]
	public partial class CreaStrutturaActivity : ICreaStrutturaActivity, View.IOnTouchListener
	{
		/// <summary>
		/// PadreAttuale indexes anteprime. FiglioAttuale is a grid index into attuale.griglie and
		/// starts at -1, meaning no child grid yet.
		/// </summary>
		public int PadreAttuale = 0;
		public int FiglioAttuale = -1;
		public int dimWidth;
		public int dimHeight;
		/// <summary>
		/// Holds one ScrollView per preview column. Each wraps a LinearLayout whose grid views sit
		/// at odd child positions, with the column's grid at child 1.
		/// </summary>
		public List<ScrollView> anteprime = new List<ScrollView>();
		/// <summary>
		/// Indexed by column: the cell selected in that column, or null when the whole grid was
		/// clicked.
		/// </summary>
		public List<CellaView> selectionHistory = new List<CellaView>();
		public Structure attuale;
		public bool doing = false;
		public bool actived = false;
		public string pathXmlStruttura;
		public float max = 0;
		public List<float> structPositionInScrollbar = new List<float>();

		protected HorizontalScrollView scroll_cell;
		protected RelativeLayout basecenter;
		protected View line_vuotal_center;
		protected ImageView img_down_middle;
		protected Button btncancellasalto, btnmodificagriglia, btnmodificagriglia2;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			DActivityManager.addActivity(this);
			DialogUtils.HideSystemUI(Window);
			WindowManager.DefaultDisplay.GetMetrics(DialogUtils.dm);
			SetContentView(Resource.Layout.Creastruttura);

			int mode = Intent.GetIntExtra("Mode", 0);

			RelativeLayout head = FindViewById<RelativeLayout>(Resource.Id.head);
			LinearLayout body = FindViewById<LinearLayout>(Resource.Id.body);
			scroll_cell = FindViewById<HorizontalScrollView>(Resource.Id.scroll_cell);
			basecenter = FindViewById<RelativeLayout>(Resource.Id.line_basecenter);
			line_vuotal_center = FindViewById(Resource.Id.line_vuotal_center);
			img_down_middle = FindViewById<ImageView>(Resource.Id.img_down_middle);
			btncancellasalto = FindViewById<Button>(Resource.Id.btncancellasalto);
			btnmodificagriglia = FindViewById<Button>(Resource.Id.btnmodificagriglia);
			btnmodificagriglia2 = FindViewById<Button>(Resource.Id.btnmodificagriglia2);
			LinearLayout line_nome = FindViewById<LinearLayout>(Resource.Id.line_nome);
			LinearLayout line_fatto = FindViewById<LinearLayout>(Resource.Id.line_fatto);
			LinearLayout line_indietro = FindViewById<LinearLayout>(Resource.Id.line_indietro);
			LinearLayout line_chiudi = FindViewById<LinearLayout>(Resource.Id.line_chiudi);

			head.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
			head.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.12);
			body.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
			body.LayoutParameters.Height = (int)(DialogUtils.dm.HeightPixels * 0.88);
			scroll_cell.LayoutParameters.Width = DialogUtils.dm.WidthPixels;
			scroll_cell.LayoutParameters.Height = (int)(body.LayoutParameters.Height * 0.8);
			line_vuotal_center.LayoutParameters.Width = (int)(DialogUtils.dm.WidthPixels * 0.05);
			line_vuotal_center.LayoutParameters.Height = scroll_cell.LayoutParameters.Height;

			// A column is half the strip minus half the separator. With a 1280-pixel screen, the
			// separator is 64 pixels and the column is 640 - 32 = 608.
			int larghezzaColonna = (int)(scroll_cell.LayoutParameters.Width * 0.5 - line_vuotal_center.LayoutParameters.Width / 2);
			// Previews keep a 16:10 shape. The height is 85% of the strip and the width follows
			// from it. If that width exceeds a column, the width is clamped and the height
			// recomputed. For a strip 600 pixels high: 510 x 816, and since 816 > 608 the result
			// is 608 x 380.
			dimHeight = (int)(scroll_cell.LayoutParameters.Height * 0.85);
			dimWidth = dimHeight * 16 / 10;
			if (dimWidth > larghezzaColonna)
			{
				dimWidth = larghezzaColonna;
				dimHeight = dimWidth * 10 / 16;
			}
			// The ratio is the preview height in hundredths: a height of 380 gives 3.8.
			DialogUtils.rapportoDimensioni = dimHeight / 100f;
			max = DialogUtils.dm.WidthPixels - img_down_middle.LayoutParameters.Width;

			//prima colonna delle anteprime: la griglia principale
			ScrollView prima = new ScrollView(this);
			prima.Id = 11;
			prima.LayoutParameters = new RelativeLayout.LayoutParams(larghezzaColonna, scroll_cell.LayoutParameters.Height);
			basecenter.AddView(prima);
			anteprime.Add(prima);

			scroll_cell.SetOnTouchListener(this);

			btnmodificagriglia.Click += delegate
			{
				// Child 1 of the focused column is its grid view. An Id of 10002 is resolved to
				// the index of the grid named after the structure; any other Id is used as the
				// grid index directly.
				GrigliaView padre = (GrigliaView)((LinearLayout)anteprime[PadreAttuale].GetChildAt(0)).GetChildAt(1);
				int id = padre.Id == 10002 ? attuale.IndexOf(attuale.Name) : padre.Id;
				// The range check ignores the click while the index is -1 or past the loaded
				// grids.
				if (id >= 0 && id < attuale.griglie.Count)
					GoToGrigliaActivity(id, attuale.griglie[id].name, 1);
			};
			btnmodificagriglia2.Click += delegate
			{
				if (FiglioAttuale >= 0 && FiglioAttuale < attuale.griglie.Count)
					GoToGrigliaActivity(FiglioAttuale, attuale.griglie[FiglioAttuale].name, 1);
			};
			btncancellasalto.Click += delegate
			{
				CancellaSalto();
			};
			line_nome.Click += delegate
			{
				ShowModificaNomeStruttura(this);
			};
			line_fatto.Click += delegate
			{
				GoToMainActivity();
			};
			line_indietro.Click += delegate
			{
				GoToMainActivity();
			};
			line_chiudi.Click += delegate
			{
				DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true, (res) =>
				{
					if (res == Result.Ok)
						DActivityManager.close();
				}, this);
			};

			// Mode 0 creates the structure folder and its Griglie subfolder, saves the structure
			// with its creation time, and builds the grid list from the still empty folder. The
			// new name joins the shared list once.
			if (mode == 0)
			{
				string nome = Intent.GetStringExtra("NomeStruttura");
				Base.GrigliaUtils.pathStrutture = Base.GrigliaUtils.pathBase + "/Strutture/" + nome;
				Directory.CreateDirectory(Base.GrigliaUtils.pathStrutture + "/Griglie");
				attuale = new Structure(this, nome, "");
				attuale.Name = nome;
				attuale.ShareInfo = new ShareInfo();
				attuale.ShareInfo.Created(DateTime.Now);
				attuale.Salva();
				attuale.griglie = new GridList(this, Base.GrigliaUtils.pathStrutture); //le griglie con le loro celle, come nel ramo che riapre
				pathXmlStruttura = Base.GrigliaUtils.pathStrutture + "/" + nome + ".dsrt";
				if (!DialogUtils.nomiStrutture.Contains(nome))
					DialogUtils.nomiStrutture.Add(nome);
			}
			else
			{
				// Otherwise the XML path comes in the intent, and its folder becomes the current
				// structures path before loading. A failed load goes back to the main activity and
				// stops OnCreate.
				pathXmlStruttura = Intent.GetStringExtra("PathXML");
				Base.GrigliaUtils.pathStrutture = System.IO.Path.GetDirectoryName(pathXmlStruttura);
				attuale = Structure.CaricaInContext(pathXmlStruttura, this); //le griglie con le loro celle, che l'editor modifica e salva
				if (attuale == null)
				{
					Toast.MakeText(this, Resource.String.tMsgErrorLoadingStructure, ToastLength.Short).Show();
					GoToMainActivity();
					return;
				}
			}
			// Styles are computed only here, after either branch has set pathStrutture.
			DialogUtils.CalcolaListaStili(Base.GrigliaUtils.pathStrutture);

			// When no grid carries the structure's name, the main grid doesn't exist yet. A
			// placeholder column is added, and the edit button is greyed and made non-clickable.
			int principale = attuale.IndexOf(attuale.Name);
			if (principale == -1)
			{
				AggiungiGrigliaVuota(0, attuale.Name, -1);
				FiglioAttuale = -1; //la griglia principale non c'è ancora: non è figlia di nessuno (OnActivityResult la carica al livello 0)
				btnmodificagriglia.SetTextColor(Color.Gray);
				btnmodificagriglia.Clickable = false;
			}
			else
			{
				// Otherwise the main grid is loaded into the first column and the child column is
				// emptied.
				Grid g = attuale.griglie[principale];
				GrigliaView gv = AggiungiGrigliaVuota(principale, attuale.Name, -1);
				CaricaGrigliaIn(g, gv, principale);
				SetEmptySon();
			}
			ImpostaBottoni(false, false);
			AskForLic();
		}

		public bool OnTouch(View v, MotionEvent e)
		{
			// Only a finger release snaps, and only when there are at least two columns. The last
			// column is never made the parent.
			if (v == scroll_cell && e.Action == MotionEventActions.Up && anteprime.Count > 1)
			{
				int larghezza = anteprime[0].LayoutParameters.Width + line_vuotal_center.LayoutParameters.Width;
				// Rounds the scroll offset to the nearest column. With column plus separator 672
				// wide, ScrollX 1000 gives (1000 + 336) / 672 = 1. The result is then clamped to
				// 0..Count-2.
				int indice = larghezza > 0 ? (scroll_cell.ScrollX + larghezza / 2) / larghezza : 0;
				if (indice > anteprime.Count - 2)
					indice = anteprime.Count - 2;
				if (indice < 0)
					indice = 0;
				PadreAttuale = indice;
				// The scroll update is posted to run after the current touch handling. Returning
				// true consumes the release.
				scroll_cell.Post(() => AggiornaScrollHorizontal());
				return true;
			}
			return false;
		}

		//toglie dalla cella selezionata del padre il salto verso il figlio
		void CancellaSalto()
		{
			// Nothing is removed when this column has no recorded cell or its entry is null
			// because the grid itself was selected.
			if (selectionHistory.Count <= PadreAttuale || selectionHistory[PadreAttuale] == null)
				return;
			CellaView cella = selectionHistory[PadreAttuale];
			GrigliaView padre = (GrigliaView)((LinearLayout)anteprime[PadreAttuale].GetChildAt(0)).GetChildAt(1);
			int gridIndex = padre.Id == 10002 ? attuale.IndexOf(attuale.Name) : padre.Id;
			// Commands whose first element is in Comandi.univoci are removed both from the
			// displayed cell and from the stored grid's cell with the same ID.
			cella.comandi.RemoveAll(comando => comando.Count > 0 && Array.IndexOf(Comandi.univoci, comando[0]) != -1);
			foreach (CellaView c in attuale.griglie[gridIndex].viewCelle)
			{
				if (c.ID == cella.ID)
				{
					c.comandi.RemoveAll(comando => comando.Count > 0 && Array.IndexOf(Comandi.univoci, comando[0]) != -1);
					break;
				}
			}
			// Saving and then reloading from the .dgr file replaces the in-memory grid with what
			// was written.
			attuale.griglie[gridIndex].Salva();
			attuale.griglie[gridIndex] = Grid.Carica(Base.GrigliaUtils.pathStrutture + "/Griglie/" + attuale.griglie[gridIndex].name + "/" + attuale.griglie[gridIndex].name + ".dgr", this);
			RimuoviAnteprimeByClick();
			SetEmptySon();
		}

		//libera la memoria delle anteprime ormai lontane
		public void LiberaGriglia(int indice)
		{
			// An out-of-range index and a column without content are both ignored.
			if (indice < 0 || indice >= anteprime.Count)
				return;
			LinearLayout colonna = (LinearLayout)anteprime[indice].GetChildAt(0);
			if (colonna == null)
				return;
			// Grid views sit at odd child positions (1, 3, 5 and so on). Each loaded one drops its
			// child views and has Loaded set back to false.
			for (int i = 1; i < colonna.ChildCount; i += 2)
			{
				GrigliaView gv = colonna.GetChildAt(i) as GrigliaView;
				if (gv != null && gv.Loaded)
				{
					gv.RemoveAllViews();
					gv.Loaded = false;
				}
			}
		}

		public void ShowStampaGriglia(int ID, GrigliaView gv)
		{
			// Uses the same 10002 mapping as the edit button. An index outside the grid list opens
			// nothing.
			int id = ID == 10002 ? attuale.IndexOf(attuale.Name) : ID;
			if (id < 0 || id >= attuale.griglie.Count)
				return;
			string nomeGriglia = attuale.griglie.ListaNomi[id];
			BuilderViewStructPopup p = new BuilderViewStructPopup(this, Resources.GetString(Resource.String.popupTitleSelectGridToView), Resources.GetString(Resource.String.grid), true, (res) => { });
			p.Show();
			// The print preview is requested by structure name, structures folder and grid name,
			// after Show has built the popup.
			p.ShowAnteprimaStampa(attuale.Name, Base.GrigliaUtils.pathBase + "/Strutture", nomeGriglia);
		}

		//click sulla griglia intera: il figlio è la griglia a cui salta la griglia
		public void performGrigliaClick(string nomeGriglia)
		{
			int id = attuale.IndexOf(nomeGriglia);
			// Does nothing when no grid has that name or the focused column doesn't exist.
			if (id == -1 || anteprime.Count <= PadreAttuale)
				return;
			LinearLayout colonna = (LinearLayout)anteprime[PadreAttuale].GetChildAt(0);
			if (colonna == null)
				return;
			GrigliaView gv = (GrigliaView)colonna.GetChildAt(1);
			DeselezionaCelle(gv);
			gv.Selected = true;
			gv.Invalidate();
			// Sets this column's entry to null because the grid, not a cell, is selected. When the
			// list is too short, one null entry is appended.
			if (selectionHistory.Count - 1 < PadreAttuale)
				selectionHistory.Add(null);
			else
				selectionHistory[PadreAttuale] = null;
			RimuoviAnteprimeByClick();

			// The child loads only when the grid names a jump and a grid with that name exists.
			// Otherwise the child column is emptied.
			string salto = gv.getSalto();
			int idFiglio = attuale.IndexOf(salto);
			if (!string.IsNullOrEmpty(salto) && idFiglio != -1)
			{
				// The child grid loads asynchronously, while FiglioAttuale and the buttons change
				// at once.
				new CaricaGrigliaInTask(this, idFiglio, salto, attuale.griglie[idFiglio], null, -2).Execute();
				FiglioAttuale = idFiglio;
				ImpostaBottoni(true, true);
			}
			else
				SetEmptySon();
		}

		public virtual void ShowStruttura(Context ctx, bool struttura, bool figlio)
		{
			string text = ctx.Resources.GetString(Resource.String.popupTitleSelectStructToJump);
			string text2 = ctx.Resources.GetString(Resource.String.structure) + " ";
			if (!struttura)
			{
				text = ctx.Resources.GetString(Resource.String.popupTitleSelectStructToGrid);
				text2 = ctx.Resources.GetString(Resource.String.popupTitleSelectGridToJump);
			}

			// The jump type chosen in the popup picks the save method, and figlio is passed on
			// unchanged. The popup's third argument is true only when struttura is false.
			ActivityPopup strutturaDialog = new JumpStructPopup(this, text, text2, !struttura, (res) => { }, (nome, path, griglia, typeOfJump) =>
			{
				switch (typeOfJump)
				{
					case TypeOfJump.SaltaAStruttura: SalvaSaltaAStruttura(nome, path, griglia, figlio); break;
					case TypeOfJump.SaltaAGrigliaConLink: SalvaSaltaAGrigliaConLink(nome, path, griglia, figlio); break;
					case TypeOfJump.SaltaAGrigliaSenzaLink: SalvaSaltaAGrigliaSenzaLink(nome, path, griglia, figlio); break;
				}
			});
			strutturaDialog.Show();
		}

		//nome = struttura scelta, path = cartella delle strutture, griglia = griglia scelta
		public void SalvaSaltaAStruttura(string nome, string path, string griglia, bool figlio)
		{
			// A structure jump targets the other structure's folder and its Griglie folder, using
			// the structure's name as the target.
			new SalvaSaltoCSTask(this, path + "/" + nome, path + "/" + nome + "/Griglie", nome, TypeOfJump.SaltaAStruttura, figlio, ImportaStili(path, nome)).Execute();
		}

		public void SalvaSaltaAGrigliaConLink(string nome, string path, string griglia, bool figlio)
		{
			new SalvaSaltoCSTask(this, path + "/" + nome, path + "/" + nome + "/Griglie", griglia, TypeOfJump.SaltaAGrigliaConLink, figlio, ImportaStili(path, nome)).Execute();
		}

		public void SalvaSaltaAGrigliaSenzaLink(string nome, string path, string griglia, bool figlio)
		{
			// Only the jump without a link points into the chosen grid's own folder inside
			// Griglie.
			new SalvaSaltoCSTask(this, path + "/" + nome, path + "/" + nome + "/Griglie/" + griglia, griglia, TypeOfJump.SaltaAGrigliaSenzaLink, figlio, ImportaStili(path, nome)).Execute();
		}

		//gli stili si importano solo da un'altra struttura
		bool ImportaStili(string path, string nome)
		{
			// GetFullPath normalises both paths, so forms like "a/b/../b" still match. A jump
			// inside the current structure imports no styles.
			return System.IO.Path.GetFullPath(path + "/" + nome) != System.IO.Path.GetFullPath(Base.GrigliaUtils.pathStrutture);
		}

		protected virtual void GoToGrigliaActivity(int id, string nomeGriglia, int mode)
		{
			Intent intent = new Intent(this, typeof(GrigliaActivity));
			intent.PutExtra("NomeStruttura", attuale.Name);
			intent.PutExtra("Padre", id);
			intent.PutExtra("NomeGriglia", nomeGriglia);
			intent.PutExtra("Mode", mode);
			// The selected cell is cleared before the grid editor starts. The grid index is also
			// used as the request code.
			Base.GrigliaUtils.cellaSelezionata = null;
			StartActivityForResult(intent, id);
		}

		protected virtual void GoToMainActivity()
		{
			Intent intent = new Intent(this, typeof(BuilderMainActivity));
			StartActivity(intent);
			// The activity removes itself from DActivityManager before finishing, so that list
			// stays in step with open activities.
			DActivityManager.removeActivity();
			Finish();
		}

		protected virtual void AskForLic()
		{
			StartVerificationBackground(0);
		}

		/// <summary>
		/// These hooks do nothing in this class. AskForLic, called last in OnCreate, passes 0 to
		/// StartVerificationBackground.
		/// </summary>
		protected virtual void StartVerificationBackground(int s)
		{
		}

		protected virtual void Advertise()
		{
		}
	}
}
