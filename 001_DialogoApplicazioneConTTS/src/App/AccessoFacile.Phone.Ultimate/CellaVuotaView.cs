using Android.Content;
using Android.Graphics;

namespace Base
{
	/// <summary>
	/// Zero della griglia in modifica: casella vuota che l'utente seleziona
	/// (tocco o trascinamento) per disegnare il rettangolo di una nuova cella.
	/// </summary>
	public class CellaVuotaView : Android.Views.View
	{
		/// <summary>Colonna dello zero nella griglia.</summary>
		public new int X;

		/// <summary>Riga dello zero nella griglia.</summary>
		public new int Y;

		/// <summary>Angolo scelto nella creazione automatica della cella.</summary>
		public bool automatica = false;

		private Paint riempi = new Paint();
		private Paint bordo = new Paint();

		public CellaVuotaView(Context context)
			: base(context)
		{
			bordo.SetStyle(Paint.Style.Stroke);
			bordo.StrokeWidth = 1;
			bordo.Color = Color.Gray;
			riempi.SetStyle(Paint.Style.Fill);
		}

		/// <summary>
		/// Seleziona o deseleziona lo zero e aggiorna la lista degli zeri selezionati.
		/// </summary>
		public void onClick()
		{
			this.Selected = !this.Selected;
			if (this.Selected)
			{
				if (!GrigliaUtils.celleVuoteSelezionate.Contains(this))
					GrigliaUtils.celleVuoteSelezionate.Add(this);
			}
			else
				GrigliaUtils.celleVuoteSelezionate.Remove(this);
			Invalidate();
		}

		public void resizex(int d)
		{
			this.LayoutParameters.Height = d;
		}

		public void resizey(int d)
		{
			this.LayoutParameters.Width = d;
		}

		protected override void OnDraw(Canvas canvas)
		{
			if (automatica)
				riempi.Color = Color.Orange;
			else if (Selected)
				riempi.Color = Color.LightBlue;
			else
				riempi.Color = Color.WhiteSmoke;
			canvas.DrawRect(0, 0, Width, Height, riempi);
			canvas.DrawRect(0, 0, Width - 1, Height - 1, bordo);
		}
	}
}
