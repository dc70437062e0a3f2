/*
 * Draws a scan border that travels clockwise around the view's edge, plus a selection rectangle. A
 * caller passes a 0–100 progress to setScanParameters, which works out which of the four sides is
 * in progress and stores the end points of its partial segment. OnDraw then draws the finished
 * sides, that segment and the selection. Colors, fill mode and the eye-scan effect come from the
 * shared Scansione.scansioneAttiva settings. In eye-scan mode the progress is handed to an
 * attached ClockView instead of drawing the border.
 */
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Graphics;
using Base;
using Java.Nio;

namespace Base
{
public class ScanView : RelativeLayout

{
		public bool scansioneAttivata = false;
		public bool selezionata = false;
		private Paint scansione;
		private Paint selezione;
		/// <summary>
		/// scanLeft and scanTop are the start point of the partial segment, and scanWidth and
		/// scanHeight are its end point, as passed to DrawLine; they are not a size.
		/// </summary>
		private int scanLeft;
		private int scanTop;
		private int scanWidth;
		private int scanHeight;

		private float initialX = -1;
		public float InitialX
		{
			get
			{ return initialX; }
			set
			{ initialX = value; }
		}
		
		private float initialY = -1;
		public float InitialY
		{
		get
			{ return initialY; }
		set
			{ initialY = value; }
		}
		
		private int scanProgress;
		/// <summary>
		/// quartoWidth is the share of 100 taken by one horizontal side and quartoHeight the share
		/// taken by one vertical side; both stay 0 until a call happens with a laid-out size.
		/// </summary>
		private int perimetro;
		private int quartoWidth;
		private int quartoHeight;
		private int spessoreSel;
		/// <summary>
		/// When null, eye-scan progress is simply not shown.
		/// </summary>
		public ClockView clock = null;
		
		public ScanView(Context context) : base(context)
		{
			Initialize();
		}
		
		public ScanView(Context context, IAttributeSet attrs) : base(context, attrs)
		{ 
			Initialize();
		}
		
		public ScanView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}
		
		private void Initialize()
		{
			// The stroke width is rounded up to an even number so that spessoreSel/2, used as the
			// inset everywhere, keeps the whole stroke inside the view edges.
			spessoreSel = (int) (DialogUtils.rapportoDimensioni*1);
			if (spessoreSel % 2 != 0)
				spessoreSel++;
			this.SetBackgroundColor(Color.Transparent);
			scansione = new Paint();
			scansione.Color = Scansione.scansioneAttiva.coloreScan;
			scansione.SetStyle(Paint.Style.Stroke);
			scansione.StrokeWidth = spessoreSel;
			selezione = new Paint();
			selezione.Color = Scansione.scansioneAttiva.coloreSel;
			selezione.SetStyle(Paint.Style.Stroke);
			selezione.StrokeWidth = spessoreSel;
		}
		
		protected override void OnDraw(Canvas canvas)
		{
			// The style is reset on every draw because ClockView receives the same scansione paint
			// and switches it to Fill.
			if (Scansione.scansioneAttiva.riempiSfondo)
			{
				scansione.SetStyle(Paint.Style.FillAndStroke);
				selezione.SetStyle(Paint.Style.FillAndStroke);
			}
			else
			{
				scansione.SetStyle(Paint.Style.Stroke);
				selezione.SetStyle(Paint.Style.Stroke);
			}
			if (scansioneAttivata)
			{
				if (!selezionata)
				{
					// The border is skipped when an eye-scan effect is active with the eye-scan
					// type, because ClockView shows the progress then.
					if (Scansione.scansioneAttiva.oculare == EffettoOculare.Nessuno || Scansione.scansioneAttiva.tipo != TipoScansione.Oculare)
					{
						// Each later block redraws every side already completed: the top once the
						// first quarter is passed, then the right side, then the bottom.
						if (scanProgress >= quartoWidth && scanProgress < quartoWidth + quartoHeight)
						{
							canvas.DrawLine(spessoreSel/2, spessoreSel/2, Width, spessoreSel/2, scansione);
						}
						if (scanProgress >= quartoWidth + quartoHeight && scanProgress < quartoWidth + quartoHeight + quartoWidth)
						{
							canvas.DrawLine(spessoreSel/2, spessoreSel/2, Width, spessoreSel/2, scansione);
							canvas.DrawLine(Width - spessoreSel/2, spessoreSel/2, Width - spessoreSel/2, Height, scansione);
						}
						if (scanProgress >= quartoWidth + quartoHeight + quartoWidth && scanProgress < quartoWidth + quartoHeight + quartoWidth + quartoHeight)
						{
							canvas.DrawLine(spessoreSel/2, spessoreSel/2, Width, spessoreSel/2, scansione);
							canvas.DrawLine(Width - spessoreSel/2, spessoreSel/2, Width - spessoreSel/2, Height, scansione);
							canvas.DrawLine(Width, Height - spessoreSel/2, spessoreSel/2, Height - spessoreSel/2, scansione);
						}
						// Only at exactly 100 is the full rectangle drawn; otherwise the current
						// partial segment is added.
						if (scanProgress == 100)
							canvas.DrawRect(spessoreSel/2, spessoreSel/2, Width - spessoreSel/2, Height - spessoreSel/2, scansione);
						else
							canvas.DrawLine(scanLeft, scanTop, scanWidth, scanHeight, scansione);
					}
				}
			}
			if (Scansione.scansioneAttiva.oculare != EffettoOculare.Nessuno && Scansione.scansioneAttiva.tipo == TipoScansione.Oculare)
			{
				if (clock != null)
				{
					clock.scansione = scansione;
					clock.setScanProgress(scanProgress);
					clock.Invalidate();
				}
			}
				
			// The selection is drawn last so that it covers the scan border.
			if (selezionata)
			{
				selezione.Color = Scansione.scansioneAttiva.coloreSel;
				canvas.DrawRect(spessoreSel/2, spessoreSel/2, Width - spessoreSel/2, Height - spessoreSel/2, selezione);
			}
		}

		/// <summary>
		/// Call this before invalidating the view so that OnDraw sees the new segment and color;
		/// progress is expected in the range 0–100.
		/// </summary>
		public void setScanParameters(int progress)
		{
			scansione.Color = Scansione.scansioneAttiva.coloreScan;
			scanProgress = progress;
			
			// Before layout the size is 0, and the previous quarters are left in place.
			if (Width != 0 && Height != 0)
			{
				perimetro = Width * 2 + Height * 2;
				// Example: Width 300 and Height 100 give perimetro 800, quartoWidth 37 and
				// quartoHeight 13, so the sides span 0–37, 37–50, 50–87 and 87–100.
				quartoWidth = (Width * 100) / perimetro;
				quartoHeight = 50 - quartoWidth;
			}
			if (Scansione.scansioneAttiva.tipo == TipoScansione.Oculare)
			{
				// The color is interpolated per channel from coloreScan at 0 to coloreSel at 100;
				// for an alpha of 255 falling to 55, progress 50 gives 255 − 2×50 = 155.
				Color coloreScanOculare = new Color((int) Scansione.scansioneAttiva.coloreScan);
				int deltaAlpha = Scansione.scansioneAttiva.coloreScan.A - Scansione.scansioneAttiva.coloreSel.A;
				int deltaRed = Scansione.scansioneAttiva.coloreScan.R - Scansione.scansioneAttiva.coloreSel.R;
				int deltaGreen = Scansione.scansioneAttiva.coloreScan.G - Scansione.scansioneAttiva.coloreSel.G;
				int deltaBlue = Scansione.scansioneAttiva.coloreScan.B - Scansione.scansioneAttiva.coloreSel.B;
				coloreScanOculare.A = (byte) (coloreScanOculare.A - (deltaAlpha / 100.0f) * progress);
				coloreScanOculare.R = (byte) (coloreScanOculare.R - (deltaRed / 100.0f) * progress);
				coloreScanOculare.G = (byte) (coloreScanOculare.G - (deltaGreen / 100.0f) * progress);
				coloreScanOculare.B = (byte) (coloreScanOculare.B - (deltaBlue / 100.0f) * progress);
				scansione.Color = coloreScanOculare;
			}
			// This guard avoids dividing by zero below while no size is known.
			if (quartoWidth != 0 && quartoHeight != 0)
			{
				if (scanProgress < quartoWidth)
				{
					scanLeft = spessoreSel/2;
					scanTop = spessoreSel/2;
					// Example with the sizes above: progress 20 gives 20×300/37 = 162 in integer
					// math, so the top segment ends at x 162.
					scanWidth = (scanProgress * Width) / quartoWidth;
					scanHeight = spessoreSel/2;
				}
				if (scanProgress >= quartoWidth && scanProgress < quartoWidth + quartoHeight)
				{
					scanLeft = Width - spessoreSel/2;
					scanTop = spessoreSel/2;
					scanWidth = Width - spessoreSel/2;
					scanHeight = ((scanProgress - quartoWidth) * Height) / quartoHeight;
				}
				if (scanProgress >= quartoWidth + quartoHeight && scanProgress < quartoWidth + quartoHeight + quartoWidth)
				{
					scanLeft = Width - spessoreSel/2;
					scanTop = Height - spessoreSel/2;
					// The bottom side runs right to left, so the end x shrinks as progress grows.
					scanWidth = Width - spessoreSel/2 - ((scanProgress - (quartoWidth + quartoHeight)) * Width) / quartoWidth;
					scanHeight = Height - spessoreSel/2;
				}
				if (scanProgress >= quartoWidth + quartoHeight + quartoWidth)
				{
					scanLeft = spessoreSel/2;
					scanTop = Height;
					scanWidth = spessoreSel/2;
					// The left side runs bottom to top, so the end y shrinks toward the top as
					// progress grows.
					scanHeight = Height - 2 -((scanProgress - (quartoWidth + quartoHeight + quartoWidth)) * Height) / quartoHeight;
				}
			}
		}
}
}
