/*
 * Models a grid of empty-cell views inside a RelativeLayout, either built from scratch or imported
 * from an existing array. Rectangles of visible cells can be collected between two corner cells,
 * and the shared selection list is grouped into clusters of edge-adjacent cells. The backing array
 * always has room for 20x32 cells, but only the top-left nRigheAttuali x nColonneAttuali part is
 * filled. Cells are indexed [row, column], and each cell stores its row in Y and its column in X.
 */
using Android.Widget;
using System;
using System.Collections.Generic;
using Android.Runtime;
using System.Linq;
using Android.Views;
using Android.Content;

namespace Base
{
	public class Quadro
	{
		public const int MINROWS = 1;
		public const int MINCOLUMNS = 1;
		public const int MAXROWS = 20;
		public const int MAXCOLUMNS = 32;
		/// <summary>
		/// Indexed [row, column]; slots outside the current size stay null.
		/// </summary>
		public CellaVuotaView[,] griglia;
		public int nRigheAttuali;
		public int nColonneAttuali;
		public RelativeLayout container;
		
		public Quadro (int x, int y)
		{
			griglia = new CellaVuotaView[MAXROWS,MAXCOLUMNS];
			nRigheAttuali = x;
			nColonneAttuali = y;
		}
		
		/// <summary>
		/// Copies the top-left block of the given array and adds each cell to the container, so the
		/// current row and column counts must already match that array.
		/// </summary>
		public void importGrigliaVuota(CellaVuotaView[,] grid, RelativeLayout cont)
		{
			container = cont;
			for (int i = 0; i < nRigheAttuali; i++)
			{
				for(int j = 0; j < nColonneAttuali; j++)
				{
					griglia[i,j]=grid[i,j];
					container.AddView(grid[i,j]);
				}
			}
		}

		/// <summary>
		/// Integer division sizes each block: dimx 1000 with row 3 gives 333. A row or col of zero
		/// throws DivideByZeroException before any loop runs. Cells are created in row-major order
		/// because each one anchors to the Ids of the cells above it and to its left, which must
		/// already be in griglia.
		/// </summary>
		public void initialize(int row, int col,RelativeLayout cont, int dimx, int dimy, Context ctx){
			container=cont;
			CellaVuotaView newcell;
			int blockdimx = dimx/row;
			int blockdimy = dimy/col;
			for(int i=0; i<row; i++)
			{
				for(int j=0; j<col; j++)
				{
					if(i == 0 && j == 0){ // primo riquadro unico
						newcell = NuovaCellaVuota(blockdimx,blockdimy,-1,-1,true,ctx,i,j);
					}else
					{
						if(i==0){ // primo rigo extra
							newcell = NuovaCellaVuota(blockdimx,blockdimy,-1,griglia[i,j-1].Id,false,ctx,i,j);
						}else
						{
							if(j==0) // prima colonna extra
								newcell = NuovaCellaVuota(blockdimx,blockdimy,griglia[i-1,j].Id,-1,true,ctx,i,j);
							else	// riquadro normale
								newcell = NuovaCellaVuota(blockdimx,blockdimy,griglia[i-1,j].Id,griglia[i,j-1].Id,false,ctx,i,j);
						}
					}
					griglia[i,j]=newcell;
					container.AddView(newcell);
				}
			}
		}

		/// <summary>
		/// Collects the rectangle spanned by two corner cells, in either order, because coeff_x and
		/// coeff_y walk from altoSinista toward bassoDestra. For example, corners at (X1,Y1) and
		/// (X3,Y0) give abs_x 3, abs_y 2 and coeff_y -1. It returns null and shows an alert when a
		/// corner is null, when bassoDestra lies outside the current size, or when any cell in the
		/// rectangle is not Visible.
		/// </summary>
		public List<CellaVuotaView> CreaLista(CellaVuotaView altoSinista, CellaVuotaView bassoDestra, bool automatica, Context ctx)
		{
			if (bassoDestra == null || altoSinista == null)
			{
				DialogUtils.UndismissableAlert (ctx.Resources.GetString (Resource.String.alertCantCreateTitle), ctx.Resources.GetString (Resource.String.alertMsgOutOfLimits), false, (res) => {
					}, ctx);
				return null;
			}
			int abs_x = Math.Abs(bassoDestra.X - altoSinista.X) + 1;
			int abs_y = Math.Abs(bassoDestra.Y - altoSinista.Y) + 1;
			int coeff_y = altoSinista.Y < bassoDestra.Y ? 1 : -1;
			int coeff_x = altoSinista.X < bassoDestra.X ? 1 : -1;
			bool valido =  bassoDestra.X < nColonneAttuali && bassoDestra.Y < nRigheAttuali;
			if (!valido) //fuori dai limiti
			{
				DialogUtils.UndismissableAlert (ctx.Resources.GetString (Resource.String.alertCantCreateTitle), ctx.Resources.GetString (Resource.String.alertMsgOutOfLimits), false, (res) => {
					}, ctx);
				return null;
			}
			
			// Stops at the first cell that is not visible, so valido ends false if any covered
			// cell is hidden.
			for (int i = 0; valido && i < abs_x; i++)
				for (int j = 0; valido && j < abs_y; j++) {
				valido = griglia [altoSinista.Y + coeff_y * j, altoSinista.X + coeff_x * i].Visibility == ViewStates.Visible;
				}
			if (valido) {
				List<CellaVuotaView> lista = new List<CellaVuotaView> ();
				// Fills the list column by column: every row of one column comes before the next
				// column.
				for (int i = 0; i < abs_x; i++) {
					for (int j = 0; j < abs_y; j++) 
						lista.Add (griglia [altoSinista.Y + coeff_y * j, altoSinista.X + coeff_x * i]);
				}
				// On success and on failure alike, both corners leave the shared selection and
				// lose their selected and automatic marks.
				if(GrigliaUtils.celleVuoteSelezionate.Contains(altoSinista))
					GrigliaUtils.celleVuoteSelezionate.Remove(altoSinista);
				if(GrigliaUtils.celleVuoteSelezionate.Contains(bassoDestra))
					GrigliaUtils.celleVuoteSelezionate.Remove(bassoDestra);
				altoSinista.Selected=false;
				altoSinista.automatica=false;
				altoSinista.Invalidate();
				bassoDestra.automatica=false;
				bassoDestra.Selected=false;
				bassoDestra.Invalidate();
				return lista;
			}
			else{
				if(GrigliaUtils.celleVuoteSelezionate.Contains(altoSinista))
					GrigliaUtils.celleVuoteSelezionate.Remove(altoSinista);
				if(GrigliaUtils.celleVuoteSelezionate.Contains(bassoDestra))
					GrigliaUtils.celleVuoteSelezionate.Remove(bassoDestra);
				altoSinista.automatica=false;
				altoSinista.Selected=false;
				altoSinista.Invalidate();
				bassoDestra.automatica=false;
				bassoDestra.Selected=false;
				bassoDestra.Invalidate();
				DialogUtils.UndismissableAlert (ctx.Resources.GetString (Resource.String.alertCantCreateTitle), ctx.Resources.GetString (Resource.String.alertMsgOccupated), false, (res) => {
					}, ctx);
				return null;
			}
		}

		/// <summary>
		/// The Ok button is always present; Cancel is added only when CancelButton is true, and
		/// each reports its result through callback.
		/// </summary>
		public void Alert(string title, string message, bool CancelButton, Action<Android.App.Result> callback, Android.Content.Context act)
		{
			var alertdialog = new Android.App.AlertDialog.Builder(act);
			alertdialog.SetTitle(title);
			alertdialog.SetMessage(message);
			
			alertdialog.SetPositiveButton("Ok", (sender, e) =>
			                               {
				callback(Android.App.Result.Ok);
			});
			
			if (CancelButton == true)
			{
				alertdialog.SetNegativeButton("Cancel", (sender, e) =>
				                               {
					callback(Android.App.Result.Canceled);
				});
			}
			alertdialog.Show();
		}

		/// <summary>
		/// The Id is 10000 + row*1000 + column*10. Row 2, column 5 gives 12050, and within 20x32 no
		/// two cells share an Id. A value of -1 for cellid1 or cellid2 means there is no neighbour
		/// above or to the left.
		/// </summary>
		public CellaVuotaView NuovaCellaVuota(int dimx, int dimy, int cellid1, int cellid2, bool newrow, Context ctx, int x, int y){
			CellaVuotaView newcell = new CellaVuotaView(ctx);
			ViewGroup.MarginLayoutParams marginparms = new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent); 
			marginparms.SetMargins(1,1,1,1);
			RelativeLayout.LayoutParams rlp = new RelativeLayout.LayoutParams(marginparms);
			rlp.Height = dimx;
			rlp.Width = dimy;
			if(newrow){
				if(cellid1!=-1){
					rlp.AddRule(LayoutRules.Below, cellid1);
				}else{ // prima cella
					rlp.AddRule(LayoutRules.AlignParentTop);
					rlp.AddRule(LayoutRules.AlignParentLeft);
				}
			}else{
				if(cellid1!=-1){
					rlp.AddRule(LayoutRules.Below, cellid1);
					rlp.AddRule(LayoutRules.RightOf, cellid2);
				}else{ //prima riga
					if(cellid2!=-1)
						rlp.AddRule(LayoutRules.RightOf, cellid2);
				}
			}
			newcell.Id=10000 + x*1000 + y*10;
			newcell.Y=x;
			newcell.X=y;
			newcell.LayoutParameters=rlp;
			return newcell;
		}
	
		/// <summary>
		/// Empties GrigliaUtils.celleVuoteSelezionate while grouping it, and returns null when it
		/// is already empty. The first pass puts each cell into the first cluster it touches. The
		/// second pass merges clusters that touch only through cells added later.
		/// </summary>
		public List<List<CellaVuotaView>> Clustering(){
		// Creazione lista delle celle che servono
		List<CellaVuotaView> celleVuoteSelezionate = GrigliaUtils.celleVuoteSelezionate;
		if(celleVuoteSelezionate.Count>0)
		{ 
			List<List<CellaVuotaView>> tmp = new List<List<CellaVuotaView>>();
			tmp.Add(new List<CellaVuotaView>());
			tmp[0].Add(celleVuoteSelezionate[0]);
			celleVuoteSelezionate.RemoveAt(0);
			while(celleVuoteSelezionate.Count>0){
				int i = 0;
				bool trovato = IsNear(tmp[i],celleVuoteSelezionate[0]);
				while(!trovato && i+1<tmp.Count){
					i++;
					trovato = IsNear(tmp[i],celleVuoteSelezionate[0]);
				}
				if(trovato)
					tmp[i].Add(celleVuoteSelezionate[0]);
				else{
					tmp.Add(new List<CellaVuotaView>());
					tmp[tmp.Count-1].Add(celleVuoteSelezionate[0]);
				}
				celleVuoteSelezionate.RemoveAt(0);
			}
			// After a merge, b=-1 rescans the grown cluster from its start, and a-- keeps a
			// pointing at the same cluster when an earlier index was removed.
			for(int a=0; a<tmp.Count; a++)
			{
				for(int b=0; a<tmp.Count && b<tmp[a].Count;b++)
				{
					for(int c=0; c<tmp.Count;c++)
						if(a!=c)
					{
						if(IsNear(tmp[c],tmp[a][b])){
							tmp[a].AddRange(tmp[c]);
							tmp.RemoveAt(c);
							if(c<a) a--;
							b=-1;
							break;
						}
					}
				}
			}
			return tmp;
		}
		else
			return null;
}
		/// <summary>
		/// True only for orthogonal neighbours at distance one; diagonal cells and null or empty
		/// lists give false.
		/// </summary>
		public bool IsNear(List<CellaVuotaView> q, CellaVuotaView p)
		{
			if (q != null && q.Count > 0)
			{
				for (int i = 0; i < q.Count; i++)
				{
					if (q[i].Y == (p.Y) && (q[i].X - 1 == (p.X) || q[i].X + 1 == (p.X)))
					{
						return true;
					}
					if (q[i].X == (p.X) && (q[i].Y - 1 == (p.Y) || q[i].Y + 1 == (p.Y)))
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Scans all 640 slots in row-major order, skipping nulls, and keeps the cells that are
		/// both visible and selected.
		/// </summary>
		public List<CellaVuotaView> Listazeri()
		{
			List<CellaVuotaView> lista = new List<CellaVuotaView>();
			foreach (CellaVuotaView c in griglia)
			{
				if (c != null)
				{
					if (c.Visibility == ViewStates.Visible&&c.Selected)
					{
						lista.Add(c);
					}
				}
			}
			return lista;
		}
	}
}
