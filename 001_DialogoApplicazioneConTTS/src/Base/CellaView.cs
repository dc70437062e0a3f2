/*
 * An Android View that draws one grid cell and holds its editable settings: shape style, text,
 * image or animated GIF, font flags, visibility options and a list of string command lists. OnDraw
 * chooses a path from the cellaIn state and tipo. Normale and Predizione cells go through
 * DrawNormal, where the style draws the shape and returns the RectF kept in contenuti; the image
 * and the text are then placed inside that rectangle. Other types get a coloured bench frame and
 * label from DrawBench. Many drawing intermediates are private fields shared between helpers, so
 * contenuti must be set before the text is laid out, and DrawText must run before
 * DrawSeparetedContents. onClick updates selection through the static GrigliaUtils state, the
 * clone methods copy settings between cells, the command queries test the first element of each
 * command, and SaveTmp/LoadTmp round-trip a Normal serialization through a tmp.dcll file.
 */
namespace Base
{
	using Android.Content;
	using Android.Util;
	//using Views;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Android.Graphics;
	using Size = System.Drawing.Size;

	public class CellaView : Android.Views.View
	{

		#region Proprietà
		/// <summary>
		/// Defaults to -1. The setter below also rewrites testo, so assigning an index replaces any
		/// text the cell had.
		/// </summary>
		private int idPrediction = -1;
		public int IdPrediction
		{
			get
			{
				return this.idPrediction;
			}
			set
			{
				this.idPrediction = value;
				// The label is the localized cellTypePrediction string plus the one-based index,
				// so IdPrediction 2 shows as the label followed by " 3".
				this.testo = Context.Resources.GetString(Resource.String.cellTypePrediction) + " " + (this.idPrediction + 1);
			}
		}

		/// <summary>
		/// -1 means no GIF run is active. AnimateGif sets it to the current uptime when a click
		/// requests a restart, and resets it to -1 when the run ends. Frames only advance while it
		/// differs from -1.
		/// </summary>
		private int movieStart = -1;
		public int MovieStart
		{
			get
			{
				return this.movieStart;
			}
			set
			{
				this.movieStart = value;
			}
		}
		
		public int ID = -1;
		public CellaVuotaView Primo;
		public CellaVuotaView Ultimo;
		public ShareInfo ShareInfo;
		public TipoCella tipo = TipoCella.Normale;
		public bool selezionabile = true;
		public bool nascosta = false;
		public bool scansionabile = true;
		public bool scrittura_banco = true;
		/// <summary>
		/// Each inner list is one command. Element 0 is the name that the query methods match,
		/// element 1 is the name or target that getSalto and GetNomiSuoni return, element 2 is an
		/// optional kind such as Sintesi or Registrazione, and a last element equal to Rapid marks
		/// a quick command.
		/// </summary>
		public List<List<string>> comandi = new List<List<string>>();
		public string testo = "";
		public string Xml_tipoFont = "Default";
		public float Xml_sizeFont = 10;
		public bool SovraImpressa = true;
		public Position posizioneTesto = Position.Up;
		public int stilePredefinito = 0;
		/// <summary>
		/// OnDraw replaces this field with the style for stilePredefinito whenever that id is
		/// non-negative and resolves. A direct assignment therefore only lasts while
		/// stilePredefinito is negative or its lookup fails.
		/// </summary>
		public Shape stile = DialogUtils.getStileById(0);
		public bool riempiContenuti = false;
		public bool riempiForma = false;
		public bool mantieniProporzioni = false;
		public bool notAnimate = false;
		public String pathImmagine = "";
		public bool verticale = false;
		public bool barrato = false;
		public bool bold = false;
		public bool italic = false;
		public bool underline = false;
		public Color textColor;
		/// <summary>
		/// Divisors applied to the fitted image size in CalcolaPaddingImmagine, only in the
		/// anteprimaNormale state. Initialize sets both to 1, which leaves sizes unchanged.
		/// </summary>
		public float sw;
		public float sh;
		/// <summary>
		/// Size of the image after fitting it into the current target rectangle, written by
		/// CalcolaPaddingImmagine. Callers use it to centre the bitmap through padx/pady, and
		/// disegnaTesto uses it to size the image area next to the text.
		/// </summary>
		private int sfondox;
		private int sfondoy;
		public bool primoDisegno;
		/// <summary>
		/// Effective text size in pixels for the current draw, set by DrawText. Every layout helper
		/// uses it as the line height for horizontal text and as the per-character step for
		/// vertical text, so DrawText must set it before layout.
		/// </summary>
		private float tmp_sizeFont = 5;
		/// <summary>
		/// Used as the text size as it stands when cellaIn is anteprimaAppunti.
		/// </summary>
		public float sizeFontAppunto = 1;
		/// <summary>
		/// In the two preview states, DrawNormal multiplies this by the layout height and divides
		/// by 100 to get the style scale.
		/// </summary>
		public float rapportoDimensioniAnteprima = 1f;
		public bool storic = false;
		public Color coloreSelezionata = Color.Red;
		public Color coloreSfondoBanco = Color.White;
		public int clickCounter = 0;
		public CellaIn cellaIn = CellaIn.creaGriglia; // Stato attivo indica se la cella è visualizzata in griglia durante la creazione oppure sulla griglia utente
		/// <summary>
		/// Rectangle returned by the style's disegnaStile. All text and image placement is measured
		/// from it, so it only holds a valid value after DrawNormal or the LiveView branch of
		/// OnDraw has run.
		/// </summary>
		protected RectF contenuti;
		private int padx = 0;
		private int pady = 0;
		private Paint.FontMetrics fm = new Paint.FontMetrics();
		/// <summary>
		/// Scratch positions and counters shared by DrawBench, DrawOptions and the protected
		/// disegnaTesto routine. Each call resets them, so they carry no meaning between frames.
		/// </summary>
		private int textx = 0;
		private int texty = 0;
		private int start = 0;
		private int end = 1;
		private float tmps;
		private int n;
		private char[] separatore = new[] { '\n' };
		private int numOfRow = 1;
		private int maxRows = 1;
		private int maxRowLenght = 1;
		private int row = 0;
		/// <summary>
		/// Result of the most recent posizionaTesto call. DrawSeparetedContents reads it to measure
		/// the band of text that DrawText has just drawn.
		/// </summary>
		private List<PosizioneStringa> listOfStringsPositions;
		/// <summary>
		/// Paints are reused on every draw, so any property set on them (colour, stroke width, text
		/// flags) stays until it is set again.
		/// </summary>
		private Paint bordiBanco = new Paint();
		private Paint disegnatesto = new Paint();
		private Paint riempiBanco = new Paint();
		private Paint riempi = new Paint();
		private Paint bordoSelezione = new Paint();
		private Paint scan = new Paint();
		private Paint scanx = new Paint();
		/// <summary>
		/// InJustDecodeBounds makes DecodeFile fill only OutWidth and OutHeight without allocating
		/// pixels. CalcolaPaddingImmagine relies on this to read image sizes cheaply.
		/// </summary>
		private BitmapFactory.Options options = new BitmapFactory.Options()
                                                { InJustDecodeBounds = true };
		private RectF rectText = new RectF();
		private RectF rectImage = new RectF();
		private float maxDim;
		private float ratioX;
		private float ratioY;
		private float ratio;
		private int newWidth;
		private int newHeight;
		private int spessoreSel;
		private int spessoreRett;
		private int pad;
		/// <summary>
		/// Set by onClick to request a GIF restart. AnimateGif consumes it by resetting movieStart
		/// and the frame counters, then clears it after drawing a frame.
		/// </summary>
		private bool animation = false;
		private Movie gif = null;
		/// <summary>
		/// GIF frame counters. A background thread advances frameToShow, and a new frame is drawn
		/// only while frameToShow differs from frameShowed.
		/// </summary>
		private int frameShowed = 0;
		private int frameToShow = 0;
		/// <summary>
		/// Number of GIF durations one animation run covers: AnimateGif sets 3 on the user side and
		/// 1 elsewhere.
		/// </summary>
		private int repeatTimes = 1;

		#endregion 

		#region Costruttore
		/// <summary>
		/// Only this constructor creates a ShareInfo stamped with the current time. The
		/// attribute-based constructors leave ShareInfo null until a clone method assigns one.
		/// </summary>
		public CellaView(Context context)
		: base(context)
		{
			this.ShareInfo = new ShareInfo();
			this.ShareInfo.Created(DateTime.Now);
			this.Initialize();
		}

		public CellaView(Context context, IAttributeSet attrs)
		: base(context, attrs)
		{
			this.Initialize();
		}

		public CellaView(Context context, IAttributeSet attrs, int defStyle)
		: base(context, attrs, defStyle)
		{
			this.Initialize();
		}
		#endregion

		#region Metodi
		/// <summary>
		/// Sets the drawing defaults. posizioneTesto becomes Down here, overriding the Up of the
		/// field initializer, and primoDisegno is raised.
		/// </summary>
		private void Initialize()
		{
			// Forces a software layer for this view, so every OnDraw renders into a
			// software-backed canvas.
			this.SetLayerType(Android.Views.LayerType.Software, null);
			this.Primo = null;
			this.Ultimo = null;
			this.tipo = TipoCella.Normale;
			this.testo = "";
			this.pathImmagine = "";
			this.posizioneTesto = Position.Down;
			this.Xml_tipoFont = "Default";
			this.textColor = Color.Black;
			this.SovraImpressa = true;
			this.primoDisegno = true;
			this.stilePredefinito = 0;
			this.stile = DialogUtils.getStileById(0);
			this.nascosta = false;
			this.scansionabile = true;
			this.selezionabile = true;
			this.scrittura_banco = true;
			this.Xml_sizeFont = 10;
			this.sfondox = 0;
			this.sfondoy = 0;
			// sw and sh start at 1, so the preview rescale in CalcolaPaddingImmagine changes
			// nothing until they are set.
			this.sw = this.sh = 1;
			// A transparent background means only what the style and helpers paint is visible.
			this.SetBackgroundColor(Color.Transparent);
		}

		/// <summary>
		/// Metodo che disegni su canvas la view dele cella
		/// </summary>
		/// <param name="canvas">Canvas su cui disegnare la cella</param>
		protected override void OnDraw(Canvas canvas)
		{
			// A non-negative stilePredefinito re-resolves the style on every draw. Lookup
			// exceptions are swallowed, which leaves the previous stile in place.
			if (stilePredefinito > -1)
			{
				try
				{
					if (DialogUtils.getStileById(this.stilePredefinito) != null)
						this.stile = DialogUtils.getStileById(this.stilePredefinito);
				}
				catch
				{
				}
			}

			// Falls back to a Rounded(0) style, so the drawing calls below never work on a null
			// style.
			if (this.stile == null)
				this.stile = new Rounded(0);

			// Every state other than latoUtente draws benches as filled previews with a frame and
			// shows hidden cells at half opacity. The user side skips hidden cells entirely.
			if (cellaIn != CellaIn.latoUtente)
			{
                if (this.tipo != TipoCella.Normale && this.tipo != TipoCella.Predizione)
                {
                    this.DrawBench(canvas, true);
					
					// An unselected bench gets an extra 3-pixel frame inset by pad, the value
					// DrawBench just computed, in the type colour DrawBench chose. A selected
					// bench gets the selection colour instead.
					if (!this.Selected)
                    {
                        this.bordiBanco.StrokeWidth = 3;
                        this.bordiBanco.SetStyle(Paint.Style.Stroke);
                        canvas.DrawRect(this.pad, this.pad, this.LayoutParameters.Width - this.pad, this.LayoutParameters.Height - this.pad, this.bordiBanco);
                    }
                    else
					{
						// Stroke width is rapportoDimensioni truncated and then rounded up to an
						// even number, so its half is a whole pixel and the stroke, which is
						// centred on the rectangle edge, stays inside the view. For example 5.7
						// becomes 5, then 6, with an inset of 3.
						this.spessoreSel = (int)(DialogUtils.rapportoDimensioni * 1);
						if(this.spessoreSel % 2 != 0) this.spessoreSel++;

						this.bordiBanco.Color = this.coloreSelezionata;
						this.bordiBanco.StrokeWidth = this.spessoreSel;
						this.bordiBanco.SetStyle(Paint.Style.Stroke);
						canvas.DrawRect(this.spessoreSel / 2, this.spessoreSel / 2, this.LayoutParameters.Width - this.spessoreSel / 2, this.LayoutParameters.Height - this.spessoreSel / 2, this.bordiBanco);
					}

                    if (this.nascosta)
                        this.Alpha = 0.50f;
                    else
                        this.Alpha = 1.0f;
                }
                else
				{

                    // The order matters: content first, then the selection border and the option
                    // badges on top of it.
                    this.DrawNormal(canvas);
					
					this.DrawBorder(canvas);
					
                    this.DrawOptions(canvas);
                    
					if(this.nascosta)
                        this.Alpha = 0.50f;
                    else
                        this.Alpha = 1.0f;
                }
            }
            else
            {
                // On the user side a hidden cell draws nothing at all, not even at reduced alpha.
                if (this.nascosta)
                    return;

                // Predizione passes both tests below, so it gets its normal content and then
                // DrawBench's frame, without fill or label because anteprima is false.
                if (this.tipo == TipoCella.Normale || this.tipo == TipoCella.Predizione)
                {
                    this.DrawNormal(canvas);
                }

                if (this.tipo != TipoCella.Normale)
                {
                    this.DrawBench(canvas, false);
                }
                
                // LiveView draws its style again with an empty image path over the bench frame,
                // and the result refreshes contenuti.
                if (tipo == TipoCella.LiveView)
                {
                    this.stile.rapportoDimensioni = DialogUtils.rapportoDimensioni;
                    this.contenuti = this.stile.disegnaStile(this.LayoutParameters.Width, this.LayoutParameters.Height, canvas, "", false, false);
                }
            }
		}

		/// <summary>
		/// Mostra all'utente il bordo di selezione per capire se la cella è selezionata o meno
		/// </summary>
		/// <param name="canvas">Area su cui disegnare</param>
		public void DrawBorder(Canvas canvas)
		{
			// Draws when the view is Selected or storic is set. It uses the measured Width/Height,
			// unlike the bench path, which uses LayoutParameters. The width is rounded to even as
			// in OnDraw.
			if (this != null && (this.Selected || this.storic))
			{
				this.spessoreSel = (int)(DialogUtils.rapportoDimensioni * 1);
				if (this.spessoreSel % 2 != 0) this.spessoreSel++;

				this.bordoSelezione.Color = this.coloreSelezionata;
				this.bordoSelezione.StrokeWidth = this.spessoreSel;
				this.bordoSelezione.SetStyle(Paint.Style.Stroke);
				canvas.DrawRect(this.spessoreSel/2, this.spessoreSel/2, this.Width - this.spessoreSel/2, this.Height - this.spessoreSel/2, this.bordoSelezione);
			}
		}

		/// <summary>
		/// Metodo che disegna le opzioni della cella: scansionabile, selezionabile e scritturaBanco
		/// </summary>
		/// <param name="canvas">Canvas su cui disegnare le funzioni nella cella</param>
		public void DrawOptions(Canvas canvas)
		{
			// n counts the badges already drawn, so each disabled option takes the next square
			// along the top edge starting from the left. With all three disabled, the squares
			// start at x 0, s and 2s, where s is spessoreRett.
			this.n = 0;
			// Badge side is 2.5 times rapportoDimensioni, truncated; a ratio of 4 gives 10-pixel
			// squares.
			this.spessoreRett = (int)(DialogUtils.rapportoDimensioni * 2.5);

			// Each badge is a black square with its icon scaled into the same square. The icon
			// bitmap is decoded on every draw and released by the using block.
			if (!this.selezionabile)
			{				
				this.scan.Color = Color.Black;
				this.scan.StrokeWidth = 1;
				this.scan.SetStyle(Paint.Style.FillAndStroke);
				canvas.DrawRect(0, 0, this.spessoreRett, this.spessoreRett, this.scan);

				using (Bitmap b = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.selezionabileOff))
				{
					this.rectImage.Set(this.spessoreRett * this.n, 0, this.spessoreRett * (this.n + 1), this.spessoreRett);
					canvas.DrawBitmap(b, null, this.rectImage, this.scan);
				}

				this.n++;
			}

			if (!this.scansionabile)
			{
				this.scan.Color = Color.Black;
				this.scan.StrokeWidth = 1;
				this.scan.SetStyle(Paint.Style.FillAndStroke);
				canvas.DrawRect(this.spessoreRett * this.n, 0, this.spessoreRett * (this.n + 1), this.spessoreRett, this.scan);

				this.scanx.Color = Color.White;
				this.scan.StrokeWidth = 2;
				this.scanx.SetStyle(Paint.Style.Stroke);

				using (Bitmap b = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.scansionabileOff))
				{
					this.rectImage.Set(this.spessoreRett * this.n, 0, this.spessoreRett * (this.n + 1), this.spessoreRett);
					canvas.DrawBitmap(b, null, this.rectImage, this.scan);
				}
				
				this.n++;
			}

			// The last badge does not advance n, because no badge follows it.
			if (!this.scrittura_banco)
			{
				this.scan.Color = Color.Black;
				this.scan.StrokeWidth = 1;
				this.scan.SetStyle(Paint.Style.FillAndStroke);
				canvas.DrawRect(this.spessoreRett * this.n, 0, this.spessoreRett * (this.n + 1), this.spessoreRett, this.scan);

				using (Bitmap b = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.scritturaBancoOfft))
				{
					this.rectImage.Set(this.spessoreRett * this.n, 0, this.spessoreRett * (this.n + 1), this.spessoreRett);
					canvas.DrawBitmap(b, null, this.rectImage, this.scan);
				}
			}
		}

		/// <summary>
		/// Metodo chiamato in caso di cella normale, che ricopre anche il caso di cella normale con immagine e/o testo
		/// </summary>
		/// <param name="canvas">Canvas su cui disegnare la cella</param>
		public void DrawNormal(Canvas canvas)
		{
			// Preview states scale the style from this cell's own height instead of the global
			// ratio, so a miniature keeps the shape's proportions. For example, height 200 with
			// rapportoDimensioniAnteprima 1 gives a scale of 2.
			if (cellaIn != CellaIn.anteprimaNormale && cellaIn != CellaIn.anteprimaAppunti)
			{
				this.stile.rapportoDimensioni = DialogUtils.rapportoDimensioni;
			}
			else
			{
				this.stile.rapportoDimensioni = this.rapportoDimensioniAnteprima * this.LayoutParameters.Height / 100;
			}

			this.contenuti = this.stile.disegnaStile(this.LayoutParameters.Width, this.LayoutParameters.Height, canvas, this.pathImmagine, this.riempiForma, this.mantieniProporzioni);

			// Fits the image to the whole content area first; the result in sfondox/sfondoy drives
			// the centring offsets below.
			if (this.pathImmagine != "")
				this.CalcolaPaddingImmagine(this.contenuti);

			// The image fills the whole content area when riempiForma is off and one of three
			// cases holds: there is no text, the text is overlaid (SovraImpressa), or the text is
			// separate but centred. Separated text in the other positions gets its image from
			// DrawSeparetedContents after the text is measured.
			if (!this.riempiForma && ((this.pathImmagine != "" && this.testo == "") || (this.SovraImpressa && this.pathImmagine != "" && this.testo != "") || (!this.SovraImpressa && this.pathImmagine != "" && this.testo != "" && posizioneTesto == Position.Center)))
			{
				// Centring offsets are half the leftover space on each axis. A 100-wide area and
				// an 80-wide fitted image give padx 10.
				this.padx = (int)((this.contenuti.Width() - this.sfondox) / 2);
				this.pady = (int)((this.contenuti.Height() - this.sfondoy) / 2);

				// AnimateGif handles GIFs itself. Only when it returns false is the file loaded as
				// a still bitmap resized to the area; a null bitmap is skipped.
				if (!this.AnimateGif(canvas, this.contenuti))
				{
					using (Bitmap b = BitmapHelpers.LoadAndResizeBitmap(this.pathImmagine, (int)this.contenuti.Width(), (int)this.contenuti.Height()))
					{
						if(b != null)
						{
							this.DrawImage(canvas, b, this.contenuti);
						}
					}
				}
			}

			// Text is drawn after the image, so it appears on top of it.
			if (!String.IsNullOrEmpty(this.testo))
			{
				this.DrawText(canvas);

				// Separate, non-overlaid text reserves a band. DrawSeparetedContents then draws
				// the image into the rest of the area, using the layout that DrawText just stored.
				if (!this.SovraImpressa && !riempiForma)
				{
					this.DrawSeparetedContents(canvas);
				}
			}
		}

		/// <summary>
		/// Metodo che disegna il banco su cui si trova la cella
		/// </summary>
		/// <param name="canvas">Canvas dove andare a disegnare la cella</param>
		/// <param name="anteprima">Indica se il banco si trova in anteprima o no, per capire se bisogna disegnare il riempimento</param>
		public void DrawBench(Canvas canvas, bool anteprima)
		{
			// Label size starts at 15% of the layout height and the loop below shrinks it one unit
			// at a time until the label is no wider than 90% of the layout width. An empty label
			// measures 0 and is never shrunk.
			this.textx = 0;
			this.texty = 0;
			this.disegnatesto.TextSize = this.LayoutParameters.Height * 0.15f;
			this.disegnatesto.Color = this.textColor;
			this.disegnatesto.AntiAlias = true;
			this.disegnatesto.TextAlign = Paint.Align.Center;
			this.disegnatesto.SetTypeface(Fonts.getFontByName(this.Xml_tipoFont));

			// Only previews take the fill colour from coloreSfondoBanco; the LiveView case then
			// overrides it with black.
			if(anteprima)
				this.riempiBanco.Color = this.coloreSfondoBanco;
			this.riempiBanco.SetStyle(Paint.Style.Fill);
			// This local label shadows the testo field, so drawing a bench never changes the
			// cell's text.
			string testo = "";
			
			// Each bench type picks a frame colour and a label from DialogUtils. Types without a
			// case (Normale, Predizione) keep the paint's previous colour and an empty label.
			switch (this.tipo)
			{
				case TipoCella.LiveView:
					this.bordiBanco.Color = Color.Black;
					this.riempiBanco.Color = Color.Black;
					this.disegnatesto.Color = Color.White;
					testo = DialogUtils.cellTypeLiveView;
					break;
				case TipoCella.BancoTesto:
					this.bordiBanco.Color = Color.DarkBlue;
					testo = DialogUtils.cellTypeTextBench;
					break;
				case TipoCella.BancoSimboli:
					this.bordiBanco.Color = Color.Goldenrod;
					testo = DialogUtils.cellTypeSymbolBench;
					break;
				case TipoCella.BancoCalcoli:
					this.bordiBanco.Color = Color.ForestGreen;
					testo = DialogUtils.cellTypeCalculatorBench;
					break;
				case TipoCella.BancoMultimedia:
					this.bordiBanco.Color = Color.DarkTurquoise;
					testo = DialogUtils.cellTypeMultimediaBench;
					break;
				default:
					break;
			}

			while(this.disegnatesto.MeasureText(testo) > (this.LayoutParameters.Width * 0.90))
			{
				disegnatesto.TextSize--;
			}

			this.textx = this.LayoutParameters.Width / 2;
			// texty is the text baseline, set half a text size above the vertical middle, with the
			// label centred horizontally through Align.Center.
			this.texty = (this.LayoutParameters.Height / 2) - ((int)this.disegnatesto.TextSize / 2);
			
			this.spessoreSel = (int)(DialogUtils.rapportoDimensioni * 1);
			if (this.spessoreSel % 2 != 0) this.spessoreSel++;

			this.bordiBanco.StrokeWidth = this.spessoreSel;
			this.bordiBanco.SetStyle(Paint.Style.Stroke);
			// pad insets the frame by one scale unit plus half the stroke. With rapportoDimensioni
			// 3 the stroke is 3, rounded up to 4, and pad is 3 + 2 = 5.
			this.pad = (int)(DialogUtils.rapportoDimensioni * 1) + this.spessoreSel / 2;
			canvas.DrawRect(this.pad, this.pad, this.LayoutParameters.Width - this.pad, this.LayoutParameters.Height - this.pad, this.bordiBanco);

			// In previews the fill uses the same bounds as the frame and is drawn after it, so it
			// covers the stroke's inner half; the label is drawn last.
			if(anteprima)
			{
				canvas.DrawRect(this.pad, this.pad, this.LayoutParameters.Width - this.pad, this.LayoutParameters.Height - this.pad, this.riempiBanco);
				canvas.DrawText(testo, this.textx, this.texty, this.disegnatesto);
			}
		}

		/// <summary>
		/// Disegna il testo sull'area di disegno
		/// </summary>
		/// <param name="canvas">Area sulla qule bisogna disegnare il testo</param>
		public void DrawText(Canvas canvas)
		{
			this.disegnatesto.AntiAlias = true;

			// The user side converts the scaled size with ConvertPixelToDip. When
			// rapportoDimensioni is 0, it keeps the paint's previous size and tmp_sizeFont.
			if (cellaIn == CellaIn.latoUtente)
			{
				if (DialogUtils.rapportoDimensioni != 0)
				{
					this.disegnatesto.TextSize = DialogUtils.ConvertPixelToDip(this.Xml_sizeFont * DialogUtils.rapportoDimensioni / 2);
					this.tmp_sizeFont = DialogUtils.ConvertPixelToDip(this.Xml_sizeFont * DialogUtils.rapportoDimensioni/ 2);
				}
			}
			else
			{
				// In the editor the size is Xml_sizeFont * rapportoDimensioni / 2, for example 10
				// * 4 / 2 = 20. A zero ratio uses Xml_sizeFont as it stands.
				if (cellaIn != CellaIn.anteprimaNormale && cellaIn != CellaIn.anteprimaAppunti)
				{
					if (DialogUtils.rapportoDimensioni != 0)
					{
						this.disegnatesto.TextSize = this.Xml_sizeFont * DialogUtils.rapportoDimensioni / 2;
						this.tmp_sizeFont = this.Xml_sizeFont * DialogUtils.rapportoDimensioni / 2;
					}
					else
					{
						this.disegnatesto.TextSize = this.Xml_sizeFont;
						this.tmp_sizeFont = this.Xml_sizeFont;
					}
				}
				else
				{
					// anteprimaNormale scales the editor size by this view's height over the
					// selected cell's height, so GrigliaUtils.cellaSelezionata must be set. For
					// example 20 * 50 / 200 = 5.
					if (cellaIn == CellaIn.anteprimaNormale)
					{
						this.tmps = this.Xml_sizeFont * DialogUtils.rapportoDimensioni / 2;
						this.disegnatesto.TextSize = (this.tmps * this.LayoutParameters.Height) / GrigliaUtils.cellaSelezionata.LayoutParameters.Height;
						this.tmp_sizeFont = (this.tmps * this.LayoutParameters.Height) / GrigliaUtils.cellaSelezionata.LayoutParameters.Height;
					}
					else
					{
						this.disegnatesto.TextSize = this.sizeFontAppunto;
						this.tmp_sizeFont = this.sizeFontAppunto;
					}

				}
			}
			
			this.disegnatesto.Color = this.textColor;
			this.disegnatesto.GetFontMetrics(this.fm);
			this.disegnatesto.MeasureText(this.testo);

			// The typeface is only replaced for a named font. Italic and bold are simulated with
			// skew and fake bold only when the chosen font lacks them.
			if (Xml_tipoFont != "Default")
				this.disegnatesto.SetTypeface(Fonts.getFontByName(this.Xml_tipoFont));
			if (this.italic && !Fonts.getFontByName(this.Xml_tipoFont).IsItalic)
				this.disegnatesto.TextSkewX = -0.25f;
			if (this.bold && !Fonts.getFontByName(this.Xml_tipoFont).IsBold)
				this.disegnatesto.FakeBoldText = true;
			if (this.underline)
				this.disegnatesto.UnderlineText = true;
			if (this.barrato)
				this.disegnatesto.StrikeThruText = true;

			// Lays the text out first, then draws it. The positions stay in listOfStringsPositions
			// for DrawSeparetedContents.
			this.listOfStringsPositions = this.posizionaTesto(this.testo);

			this.disegnaTesto(this.listOfStringsPositions, canvas);
		}

		/// <summary>
		/// Splits contenuti into the text band measured from the last layout and the area on the
		/// opposite side, then fits and draws the image in that remaining area.
		/// </summary>
		public void DrawSeparetedContents(Canvas canvas)
		{
			this.rectText = this.posizioneRettangoloTesto(this.listOfStringsPositions);

			// Text Up puts the image below the band, Down puts it above, Right to the left and
			// Left to the right. Math.Abs covers bands whose top lies below their bottom. Other
			// positions leave rectImage as it was.
			switch (this.posizioneTesto)
			{
				case Position.Up:
					this.rectImage.Set(this.contenuti.Left, this.contenuti.Top + Math.Abs(this.rectText.Height()), this.contenuti.Right, this.contenuti.Bottom);
					break;
				case Position.Down:
					this.rectImage.Set(this.contenuti.Left, this.contenuti.Top, this.contenuti.Right, this.contenuti.Bottom - Math.Abs(this.rectText.Height()));
					break;
				case Position.Right:
					this.rectImage.Set(this.contenuti.Left, this.contenuti.Top, this.contenuti.Right - Math.Abs(this.rectText.Width()), this.contenuti.Bottom);
					break;
				case Position.Left:
					this.rectImage.Set(this.contenuti.Left + Math.Abs(this.rectText.Width()), this.contenuti.Top, this.contenuti.Right, this.contenuti.Bottom);
					break;
			}

			// The fit is recomputed for the reduced rectangle and padx/pady centre the image
			// there. The bitmap is still loaded at the full contenuti size, and DrawImage scales
			// it into rectImage.
			if (this.pathImmagine != "")
			{
				this.CalcolaPaddingImmagine(this.rectImage);

				this.padx = (int)((this.rectImage.Width() - this.sfondox) / 2);
				this.pady = (int)((this.rectImage.Height() - this.sfondoy) / 2);

				if (!this.AnimateGif(canvas, this.rectImage))
				{
					System.Console.WriteLine("Line 655: " + this.pathImmagine);
					using (Bitmap b = BitmapHelpers.LoadAndResizeBitmap(this.pathImmagine, (int)this.contenuti.Width(), (int)this.contenuti.Height()))
					{
						if (b != null)
						{
							this.DrawImage(canvas, b, this.rectImage);
						}
					}
				}
			}
		}

		/// <summary>
		/// Disegna l'immagine sulla cella
		/// </summary>
		/// <param name="canvas">Canvas dove andare a disegnare</param>
		/// <param name="bitmap">immagine da disegnare</param>
		/// <param name="referenceRect">rettangolo di riferimento dove andare a disegnare l'immagine</param>
		public async Task DrawImage(Canvas canvas, Bitmap bitmap, RectF referenceRect)
		{
			if (this.riempiContenuti)
			{
				if (this.mantieniProporzioni)
				{
					this.maxDim = Math.Min(referenceRect.Width(), referenceRect.Height());

					// Example: a 200x100 rectangle and a 400x100 bitmap give ratioX 0.5, ratioY 1
					// and ratio 0.5. The image becomes 200x50, with padx 0 and pady 25.
					this.ratioX = referenceRect.Width() / bitmap.Width;
					this.ratioY = referenceRect.Height() / bitmap.Height;
					this.ratio = Math.Min(this.ratioX, this.ratioY);

					this.newWidth = (int)(bitmap.Width * this.ratio);
					this.newHeight = (int)(bitmap.Height * this.ratio);

					this.padx = (int)((referenceRect.Width() - this.newWidth) / 2);
					this.pady = (int)((referenceRect.Height() - this.newHeight) / 2);

					this.rectImage.Set((int)referenceRect.Left + this.padx, (int)referenceRect.Top + this.pady, (int)referenceRect.Right - this.padx, (int)referenceRect.Bottom - this.pady);
					canvas.DrawBitmap(bitmap, null, this.rectImage, null);
				}
				else
				{
					this.rectImage.Set((int)referenceRect.Left, 
											(int)referenceRect.Top, 
												(int)referenceRect.Right,
													(int)referenceRect.Bottom);
					canvas.DrawBitmap(bitmap, null, this.rectImage, null);
				}
			}
			else
			{
				// Relies on padx/pady set by the caller just before the call. The proportional
				// branch above writes the same fields, so it overwrites them.
				this.rectImage.Set((int)referenceRect.Left + this.padx, 
										(int)referenceRect.Top + this.pady, 
											(int)referenceRect.Right - this.padx,
												(int)referenceRect.Bottom - this.pady);
				canvas.DrawBitmap(bitmap, null, this.rectImage, null);
			}
		}

		/// <summary>
		/// Reads only the image header and stores in sfondox/sfondoy the size of the image scaled
		/// down to fit rectImage with its aspect ratio kept. Images that already fit keep their
		/// natural size. Any exception falls back to the full rectangle size.
		/// </summary>
		public void CalcolaPaddingImmagine(RectF rectImage)
		{
			try
			{
				BitmapFactory.DecodeFile(pathImmagine, this.options);

				// imageHeight receives the decoded width and imageWidth the decoded height. Below,
				// imageHeight is compared with the rectangle's width and imageWidth with its
				// height.
				int imageHeight = this.options.OutWidth;
				int imageWidth = this.options.OutHeight;
				int tmpx = (int)rectImage.Width();
				int tmpy = (int)rectImage.Height();

				// Example: a 400-wide, 200-tall image in a 200x200 rectangle gives ratio 2, hence
				// 200x100. That height fits, and the second test (200 > 200) fails, so the result
				// is 200x100.
				if (imageHeight > rectImage.Width() || imageWidth > rectImage.Height())
				{
					if (imageHeight > rectImage.Width())
					{
						float ratio = imageHeight / rectImage.Width();
						tmpx = (int)(imageHeight / ratio);
						tmpy = (int)(imageWidth / ratio);

						if (tmpy > rectImage.Height())
						{
							float ratio2 = imageWidth / rectImage.Height();
							tmpx = (int)(imageHeight / ratio2);
							tmpy = (int)(imageWidth / ratio2);
						}
					}

					// Tested on the original height, independently of the first step. When both
					// sides are too big, this height-first fit overwrites the earlier result, then
					// refits by width if the image is still too wide.
					if (imageWidth > rectImage.Height())
					{
						float ratio = imageWidth / rectImage.Height();
						tmpx = (int)(imageHeight / ratio);
						tmpy = (int)(imageWidth / ratio);

						if (tmpx > rectImage.Width())
						{
							float ratio2 = imageHeight / rectImage.Width();
							tmpx = (int)(imageHeight / ratio2);
							tmpy = (int)(imageWidth / ratio2);
						}
					}

				}
				else
				{
					tmpx = imageHeight;
					tmpy = imageWidth;
				}

				this.sfondox = tmpx;
				this.sfondoy = tmpy;

				// In anteprimaNormale, an image that ended up clearly smaller than the area is
				// divided by sw and then sh, then clamped back into the rectangle with its aspect
				// kept. For example 100x50 divided by 0.5 and 1 gives 200x100; in a 150x150 area
				// it clamps to 150x75.
				if (cellaIn == CellaIn.anteprimaNormale && this.sfondox < rectImage.Width() - 1 && this.sfondoy < rectImage.Height() - 1)
				{
					this.sfondox = (int)((tmpx / this.sw) / this.sh);
					this.sfondoy = (int)((tmpy / this.sw) / this.sh);

					if (this.sfondox > rectImage.Width() || this.sfondoy > rectImage.Height())
					{
						if (this.sfondox > rectImage.Width())
						{
							int precx = this.sfondox;
							this.sfondox = (int)rectImage.Width();
							this.sfondoy = (int)(this.sfondoy * ((float)this.sfondox / precx));

							if (this.sfondoy > rectImage.Height())
							{
								precx = this.sfondoy;
								this.sfondoy = (int)rectImage.Height();
								this.sfondox = (int)(this.sfondox * ((float)this.sfondoy / precx));
							}
						}

						if (this.sfondoy > rectImage.Height())
						{
							int prec = this.sfondoy;
							this.sfondoy = (int)rectImage.Height();
							this.sfondox = (int)(this.sfondox * ((float)this.sfondoy / prec));

							if (this.sfondox > rectImage.Width())
							{
								prec = this.sfondox;
								this.sfondox = (int)rectImage.Width();
								this.sfondoy = (int)(this.sfondoy * ((float)this.sfondox / prec));
							}
						}
					}
				}
			}
			catch
			{
				this.sfondoy = (int)rectImage.Height();
				this.sfondox = (int)rectImage.Width();
			}
		}

		/// <summary>
		/// Returns false for a non-GIF path, or when no movie loads, so the caller draws a still
		/// bitmap. Returns true whenever a movie loaded, even if drawing a frame failed inside the
		/// swallowed catch.
		/// </summary>
		public bool AnimateGif(Canvas canvas, RectF referenceRect)
		{
			this.repeatTimes = 1;
			if(this.cellaIn == CellaIn.latoUtente) repeatTimes = 3;

			if (DialogUtils.GetEstensione(this.pathImmagine) == "gif")
			{
				System.Console.WriteLine("Line 784: " + this.pathImmagine);

				// A click request restarts the run from frame 1 at the current uptime. The flag is
				// cleared once a frame has been drawn.
				if (this.animation)
				{
					this.movieStart = (int)Android.OS.SystemClock.UptimeMillis();
					this.frameShowed = 0;
					this.frameToShow = 1;
				}

				// The movie is fetched again through GifUtility on every draw.
				this.gif = GifUtility.getMovieGif(this.pathImmagine);
			}
			else
			{
				this.gif = null;
				return false;
			}	

			if (this.gif != null)
			{
				// An animated frame is drawn only when four conditions hold: animation is allowed,
				// a run is active, the next frame time (frameToShow × 200 ms) is still within
				// repeatTimes durations, and that frame has not been drawn yet. Otherwise the run
				// ends, and GetGifFrame is drawn without the movie time being set.
				if ((this.notAnimate == false) && (this.movieStart != -1) &&
						((this.frameToShow * 200) <= (this.gif.Duration() * this.repeatTimes)) &&
							(this.frameShowed != this.frameToShow))
				{
					// The frame time wraps over the GIF duration by repeated subtraction. With a
					// 1000 ms GIF, frame 7 gives 1400, then 400. With repeatTimes 3, frames run up
					// to 15 (3000 ms).
					int relTime = this.frameToShow * 200;
					while (relTime > this.gif.Duration()) relTime -= this.gif.Duration();

					this.gif.SetTime(relTime);
					this.frameShowed = this.frameToShow;

					System.Console.WriteLine("relTime: " + this.frameShowed * 200 +
											", gif Duration: " + this.gif.Duration() +
												", Time passed by start : " + (int)(Android.OS.SystemClock.UptimeMillis() - this.movieStart));

					try
					{
						using (Bitmap bitmap = GifUtility.GetGifFrame(this.gif))
						{
							// The movie is drawn at the origin of a canvas wrapping the frame
							// bitmap, and that bitmap is then scaled into referenceRect.
							Canvas gifCanvas = new Canvas(bitmap);
							this.gif.Draw(gifCanvas, 0, 0);
							this.DrawImage(canvas, bitmap, referenceRect);
							this.animation = false;
							bitmap.Dispose();
							// A background thread waits about 150 ms, advances frameToShow and
							// posts Invalidate to the view's thread, so the next OnDraw shows the
							// next frame. Each frame drawn here schedules exactly one follow-up.
							new Java.Lang.Thread(() =>
							{
								try
								{
									Java.Lang.Thread.Sleep(150);
								}
								catch
								{
								}
								this.frameToShow++;
								try
								{
									Post(Invalidate);
								}
								catch
								{
								}
							}).Start();
						}
					}
					catch
					{
					}
				}
				else
				{
					// Ends the run. Frames stay still until the next click sets animation again.
					this.movieStart = -1;

					try
					{
						using (Bitmap bitmap = GifUtility.GetGifFrame(this.gif))
						{
							this.DrawImage(canvas, bitmap, referenceRect);
							bitmap.Dispose();
						}
					}
					catch
					{
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Draws each laid-out string at its rectangle's Left and Top. For horizontal text Top
		/// serves as the baseline; vertical strings are drawn one character at a time.
		/// </summary>
		private void disegnaTesto(List<PosizioneStringa> posizioni, Canvas canvas)
		{
			if (posizioni != null)
			{
				for (int i = 0; i < posizioni.Count; i++)
					if (this.verticale)
					{
						this.disegnaStringaVerticale(posizioni[i].stringa, posizioni[i].rettangolo, canvas);
					}
					else
					{
						canvas.DrawText(posizioni[i].stringa, posizioni[i].rettangolo.Left, posizioni[i].rettangolo.Top, this.disegnatesto);
					}
			}
		}

		/// <summary>
		/// Derives the rectangle that the laid-out text occupies inside contenuti, used to carve
		/// out the image area. A null or empty layout gives an empty rectangle at the origin, so
		/// the image then keeps the full area.
		/// </summary>
		private RectF posizioneRettangoloTesto(List<PosizioneStringa> posizioni)
		{
			RectF rettangolo = new RectF(0, 0, 0, 0);

			if (posizioni != null && posizioni.Count > 0)
			{
				float i_max = 0;

				// For vertical text the lowest column bottom bounds the Up band; Down uses the
				// highest column top instead.
				if (this.verticale)
				{
					for (int i = 0; i < posizioni.Count; i++)
						if (i_max < Math.Abs(posizioni[i].rettangolo.Bottom))
							i_max = Math.Abs(posizioni[i].rettangolo.Bottom);

					switch (posizioneTesto)
					{
						case Position.Up:
							{
								rettangolo = new RectF(this.contenuti.Left, this.contenuti.Top, this.contenuti.Right, i_max - this.tmp_sizeFont);
								break;
							}
						case Position.Down:
							{
								i_max = this.contenuti.Bottom;

								for (int i = 0; i < posizioni.Count; i++)
									if (i_max > Math.Abs(posizioni[i].rettangolo.Top))
										i_max = Math.Abs(posizioni[i].rettangolo.Top);

								rettangolo = new RectF(this.contenuti.Left, i_max - this.tmp_sizeFont, this.contenuti.Right, this.contenuti.Bottom);
								break;
							}
						case Position.Left:
							{
								// Left and Right bands end at the outer edge of the last column or
								// start at the first one, because columns run left to right.
								rettangolo = new RectF(this.contenuti.Left, this.contenuti.Top, posizioni[posizioni.Count - 1].rettangolo.Right, this.contenuti.Bottom);
								break;
							}
						case Position.Right:
							{
								rettangolo = new RectF(posizioni[0].rettangolo.Left, this.contenuti.Top, this.contenuti.Right, this.contenuti.Bottom);
								break;
							}
					}
				}
				else
				{
					// For horizontal text the widest line width sets the Left and Right bands, and
					// the first or last line sets the Down and Up bands.
					for (int i = 0; i < posizioni.Count; i++)
						if (i_max < Math.Abs(posizioni[i].rettangolo.Width()))
							i_max = Math.Abs(posizioni[i].rettangolo.Width());
					
					switch (posizioneTesto)
					{
						case Position.Up:
							rettangolo = new RectF(this.contenuti.Left, this.contenuti.Top, this.contenuti.Right, Math.Abs(posizioni[posizioni.Count - 1].rettangolo.Bottom) - this.tmp_sizeFont + disegnatesto.Descent());
							break;
						case Position.Down:
							rettangolo = new RectF(this.contenuti.Left, Math.Abs(posizioni[0].rettangolo.Top) - this.tmp_sizeFont, this.contenuti.Right, this.contenuti.Bottom);
							break;
						case Position.Left:
							// The Left band extends half a scale unit past the widest line; the
							// Right band extends a full unit.
							rettangolo = new RectF(this.contenuti.Left, this.contenuti.Top, this.contenuti.Left + i_max + DialogUtils.rapportoDimensioni / 2, this.contenuti.Bottom);
							break;
						case Position.Right:
							rettangolo = new RectF(this.contenuti.Right - i_max - DialogUtils.rapportoDimensioni, this.contenuti.Top, this.contenuti.Right, this.contenuti.Bottom);
							break;
					}
				}
			}

			return rettangolo;
		}

		/// <summary>
		/// Dispatches on verticale. Both branches return a list of strings, each with the rectangle
		/// it is drawn at.
		/// </summary>
		private List<PosizioneStringa> posizionaTesto(String testo)
		{
			List<PosizioneStringa> posizioni = new List<PosizioneStringa>();
			RectF posizioneTotale = new RectF(0, 0, 0, 0);

			if (this.verticale)
			{
				posizioni = this.posizionaVerticale(testo);
			}
			else
			{
				posizioni = this.posizionaOrizzontale(testo);
			}

			return posizioni;
		}

		/// <summary>
		/// Two passes: calcolaSizeTestoOrizzontale wraps each newline-separated line to the content
		/// width and finds the first baseline, then calcolaPosizioneRighe gives each wrapped piece
		/// its rectangle.
		/// </summary>
		private List<PosizioneStringa> posizionaOrizzontale(String testo)
		{
			Size dimensioni = new Size((int)this.contenuti.Width(), (int)this.contenuti.Height());
			String[] parole = testo.Split(this.separatore); //::stringa con tutte le righe separate
			SizeStringhe grandezzeparole = this.calcolaSizeTestoOrizzontale(dimensioni, testo);

			return this.calcolaPosizioneRighe(grandezzeparole, dimensioni);
		}

		/// <summary>
		/// Vertical counterpart: sizeColonna cuts each line into columns that fit the height, then
		/// calcolaPosizioneColonne places them from left to right.
		/// </summary>
		private List<PosizioneStringa> posizionaVerticale(String testo)
		{
			Size dimensioni = new Size((int)this.contenuti.Width(), (int)this.contenuti.Height());
			String[] parole = testo.Split(this.separatore); //::stringa con tutte le righe separate
			SizeStringhe grandezzeparole = this.calcolaSizeTestoVerticale(testo, dimensioni);

			return this.calcolaPosizioneColonne(grandezzeparole, dimensioni);
		}

		/// <summary>
		/// Pieces stack at posizione + k × pitch, where pitch is the text size plus the descent and
		/// k counts only accepted pieces. A piece is kept only while (k+1) × pitch stays below the
		/// content height. With pitch 22 and height 100, four pieces fit (22, 44, 66, 88) and the
		/// fifth is dropped.
		/// </summary>
		private List<PosizioneStringa> calcolaPosizioneRighe(SizeStringhe grandezze, Size size)
		{
			float distanzaText = tmp_sizeFont + disegnatesto.Descent(); //distanza dalla base del carattere precedente e dalla metà del carattere successivo				
			List<PosizioneStringa> posizioni = new List<PosizioneStringa>();
			int i_posizione = 0;
			
			for (int i = 0; i < grandezze.sizeStringhe.Count; i++)
			{
				List<SizeStringa> sizerighe = grandezze.sizeStringhe[i];

				for (int j = 0; j < sizerighe.Count; j++)
				{
					Size dimrigaSingola = grandezze.sizeStringhe[i][j].size;
					RectF rizsigolaGrandezza;

					int x = (int)contenuti.Left;

					// Up, Down and Center centre each piece horizontally, Left puts it at the left
					// edge and Right aligns it to the right edge.
					if (this.posizioneTesto == Position.Up || this.posizioneTesto == Position.Down || this.posizioneTesto == Position.Center)
					{
						x = (int)contenuti.Left + (size.Width - dimrigaSingola.Width) / 2;
					}
					else
					{
						if (posizioneTesto == Position.Left)
						{
							x = (int)contenuti.Left;
						}
						else
							x = (int)contenuti.Right - dimrigaSingola.Width;
					}

					// Top is the baseline and Bottom lies one pitch lower. The right edge gets
					// rapportoDimensioni of padding.
					rizsigolaGrandezza = new RectF(x,
													(float)grandezze.posizione + i_posizione * distanzaText,
														 x + dimrigaSingola.Width + DialogUtils.rapportoDimensioni,
															(float)grandezze.posizione + i_posizione * distanzaText + distanzaText);

					PosizioneStringa posizioneSingolaStringa = new PosizioneStringa(grandezze.sizeStringhe[i][j].stringaVisualizzata, rizsigolaGrandezza);

					if ((i_posizione + 1) * distanzaText < contenuti.Height())
					{
						posizioni.Add(posizioneSingolaStringa);
						i_posizione++;
					}
				}
			}

			return posizioni;
		}

		/// <summary>
		/// Columns are placed left to right from posizione, each as wide as its widest character. A
		/// column is kept only if the offset plus its width stays under the content width.
		/// </summary>
		private List<PosizioneStringa> calcolaPosizioneColonne(SizeStringhe grandezze, Size size)
		{
			List<PosizioneStringa> posizioni = new List<PosizioneStringa>();
			int i_posizione = 0;

			for (int i = 0; i < grandezze.sizeStringhe.Count; i++)
			{
				List<SizeStringa> sizerighe = grandezze.sizeStringhe[i];

				for (int j = 0; j < sizerighe.Count; j++)
				{
					Size dimrigaSingola = grandezze.sizeStringhe[i][j].size;
					RectF rizsigolaGrandezza;

					int y = 0;

					// Left, Right and Center centre the column vertically, Down aligns it to the
					// bottom and Up to the top. tmp_sizeFont is added because characters are drawn
					// at baselines.
					if (this.posizioneTesto == Position.Right || this.posizioneTesto == Position.Left || this.posizioneTesto == Position.Center)
					{
						y = (int)(contenuti.Top + this.tmp_sizeFont) + (size.Height - dimrigaSingola.Height) / 2;
					}
					else
					{
						if (posizioneTesto == Position.Down)
						{
							y = (int)(contenuti.Bottom - (dimrigaSingola.Height - this.tmp_sizeFont));
						}
						else
							y = (int)(contenuti.Top + this.tmp_sizeFont);
					}

					rizsigolaGrandezza = new RectF(grandezze.posizione + i_posizione,
													y ,
														 grandezze.posizione + i_posizione + dimrigaSingola.Width,
															y + dimrigaSingola.Height);

					if (i_posizione + dimrigaSingola.Width < contenuti.Width())
					{
						PosizioneStringa posizioneSingolaStringa = new PosizioneStringa(grandezze.sizeStringhe[i][j].stringaVisualizzata, rizsigolaGrandezza);
						posizioni.Add(posizioneSingolaStringa);
						i_posizione += dimrigaSingola.Width;
					}
				}
			}

			return posizioni;
		}

		/// <summary>
		/// series is the truncated text size, used as the row height. A source line is wrapped only
		/// while one more row still fits, nRows counts the wrapped rows, and the while loop trims
		/// it back to what fits. An empty line adds a list with no pieces and takes no row.
		/// </summary>
		private SizeStringhe calcolaSizeTestoOrizzontale(Size size, String testo)
		{
			int series = (int)Math.Truncate(this.tmp_sizeFont);
			String[] parole = testo.Split(this.separatore);
			SizeStringhe grandezzeparole = new SizeStringhe();
			
			grandezzeparole.sizeStringhe = new List<List<SizeStringa>>();
			int nRows = 0;

			for (int i = 0; i < parole.Length; i++)
			{
				if ((nRows + 1) * series < contenuti.Height())
				{
					grandezzeparole.sizeStringhe.Add(this.sizeRiga(size, parole[i]));
					nRows += grandezzeparole.sizeStringhe[i].Count;
				}

				while (nRows * series > contenuti.Height())
				{
					nRows--;
				}
			}

			// The descent is subtracted at the end, so baselines sit that far above the row grid.
			int accumulator = -(int)disegnatesto.Descent();
									
			// Up starts one row below the top. Left, Right and Center centre the block when it
			// fits, otherwise start at the top. Down puts the last row on the bottom edge.
			// Example: height 100, series 20 and 3 rows with Center give top + 20 + 20 = top + 40.
			switch (posizioneTesto)
			{
				case Position.Up:
					grandezzeparole.posizione = (int)contenuti.Top + series;
					break;
				case Position.Left:
				case Position.Right:
				case Position.Center:
					if ((size.Height - series * nRows) / 2 >= 0)
					{
						grandezzeparole.posizione = (int)contenuti.Top + series + (size.Height - series * nRows) / 2;
					}
					else
					{
						grandezzeparole.posizione = (int)contenuti.Top + series;
					}
					break;
				default:
					if ((int)contenuti.Bottom - series * (nRows - 1) >= (int)contenuti.Top + series)
					{
						grandezzeparole.posizione = (int)contenuti.Bottom - series * (nRows - 1);
					}
					else
					{
						grandezzeparole.posizione = (int)contenuti.Top + series;
					}
					break;
			}		
			
			grandezzeparole.posizione += accumulator;
			
			return grandezzeparole;
		}

		/// <summary>
		/// Each line is cut into columns by sizeColonna. width sums the column widths while they
		/// fit the content width, stopping at the first column of a line that does not fit; later
		/// lines keep adding. posizione then puts the block at the left, ends it at the right edge,
		/// or centres it.
		/// </summary>
		private SizeStringhe calcolaSizeTestoVerticale(String testo, Size size)
		{
			int series = (int)this.tmp_sizeFont;
			String[] parole = testo.Split(this.separatore);
			SizeStringhe grandezzeparole = new SizeStringhe();
			
			grandezzeparole.sizeStringhe = new List<List<SizeStringa>>();
			int width = 0;
						
			for (int i = 0; i < parole.Length; i++)
			{
				grandezzeparole.sizeStringhe.Add(this.sizeColonna(parole[i], size));
				for (int j = 0; j < grandezzeparole.sizeStringhe[i].Count; j++)
				{
					if ((width + grandezzeparole.sizeStringhe[i][j].size.Width) <= contenuti.Width())
					{
						width += grandezzeparole.sizeStringhe[i][j].size.Width;
					}
					else
					{
						break;
					}
				}
			}
			
			switch (posizioneTesto)
			{
				case Position.Left:
					grandezzeparole.posizione = (int)contenuti.Left;
					break;
				case Position.Right:
					grandezzeparole.posizione = (int)contenuti.Right - width;
					break;
				default:
					grandezzeparole.posizione = (int)contenuti.Left + (size.Width - width) / 2;
					break;
			}
			return grandezzeparole;
		}

		/// <summary>
		/// Greedily cuts a line into pieces as long as aCapoOrizzontale allows, character by
		/// character rather than by word. Each piece is measured by its text bounds width and given
		/// a height of series. An empty line yields no pieces.
		/// </summary>
		private List<SizeStringa> sizeRiga(Size size, String testo)
		{
			String remaining = testo;
			int series = (int)tmp_sizeFont;
			List<SizeStringa> grandezzestringhe = new List<SizeStringa>();

			while (remaining != "")
			{
				int captext = this.aCapoOrizzontale(size, remaining);

				if (captext >= 0)
				{
					String sostituto = remaining.Substring(0, captext);
					Rect r = new Rect();
					disegnatesto.GetTextBounds(sostituto, 0, sostituto.Length, r);
					grandezzestringhe.Add(new SizeStringa(sostituto, new Size(r.Width(), series)));

					if (captext < remaining.Length)
						remaining = remaining.Substring(captext, remaining.Length - captext);
					else
						remaining = "";
				}
				else
				{
					Rect r = new Rect();
					disegnatesto.GetTextBounds(remaining, 0, remaining.Length, r);
					grandezzestringhe.Add(new SizeStringa(remaining, new Size(r.Width(), series)));
					remaining = "";
				}
			}

			return grandezzestringhe;
		}

		/// <summary>
		/// Cuts a string into column chunks of as many characters as fit the height. Each chunk is
		/// as wide as its widest letter and as tall as its length × series. A -1 result turns the
		/// rest into a single piece measured horizontally.
		/// </summary>
		private List<SizeStringa> sizeColonna(String testo, Size size)
		{
			String remaining = testo;
			int series = (int)tmp_sizeFont;
			List<SizeStringa> grandezzestringhe = new List<SizeStringa>();

			while (remaining != "")
			{
				int captext = this.aCapoVerticale(remaining, size);

				if (captext >= 0)
				{
					String sostituto = remaining.Substring(0, captext);
					grandezzestringhe.Add(new SizeStringa(sostituto, new Size(widthMaggioreLettera(sostituto), sostituto.Length * series)));
					
					if (captext < remaining.Length)
						remaining = remaining.Substring(captext, remaining.Length - captext);
					else
						remaining = "";
				}
				else
				{
					grandezzestringhe.Add(new SizeStringa(remaining, new Size((int)disegnatesto.MeasureText(remaining), series)));
					remaining = "";
				}
			}

			return grandezzestringhe;
		}

		/// <summary>
		/// Shrinks the prefix one character at a time from the full string until it fits, and
		/// returns the fitting length; -1 means even one character is too wide. With 10 px per
		/// character, "ABCDE" in a width of 30 goes 5, 4, 3 and returns 3.
		/// </summary>
		private int aCapoOrizzontale(Size size, String testo)
		{
				String remaining = testo;
				int pos = testo.Length;
				int width = (int)disegnatesto.MeasureText(testo);

				while (pos - 1 > 0 && width > size.Width)
				{
					pos--;
					remaining = testo.Substring(0, pos);
					width = (int)disegnatesto.MeasureText(remaining);
				}

			if (width <= size.Width)
				return pos;
			else
				return -1;
		}

		/// <summary>
		/// Returns how many characters, stacked at series pixels each, fit the height; height 100
		/// with series 30 gives 3. It returns -1 only when a single character is taller; a series
		/// of 0 lets the whole string fit.
		/// </summary>
		private int aCapoVerticale(String testo, Size size)
		{
			String remaining = testo;
			int pos = testo.Length;
			int series = (int)tmp_sizeFont;

			while (pos - 1 > 0 && pos * series > size.Height)
				pos--;

			if (pos * series <= size.Height)
			{
				return pos;
			}
				
			return -1;
		}

		/// <summary>
		/// Draws one character per tmp_sizeFont step downward from the rectangle top. Each
		/// character is centred horizontally in the column, with its baseline raised by the
		/// descent.
		/// </summary>
		private void disegnaStringaVerticale(String stringa, RectF rettangolo, Canvas canvas)
		{
			int posizione1 = 0;

			for (int i = 0; i < stringa.Length; i++)
			{
				String iesimo = stringa[i].ToString();
				int widthSigCarattere = (int)disegnatesto.MeasureText(iesimo);
				int accum = -(int)disegnatesto.Descent();

				canvas.DrawText(iesimo, (int)((int)rettangolo.Left + (rettangolo.Width() - widthSigCarattere) / 2), posizione1 + (int)rettangolo.Top + accum, this.disegnatesto);

				posizione1 += (int)tmp_sizeFont;
			}
		}

		/// <summary>
		/// Widest single character of the string, measured with the current paint; 0 for an empty
		/// string.
		/// </summary>
		private int widthMaggioreLettera(String testo)
		{
			int maggiore = 0;

			for (int i = 0; i < testo.Length; i++)
			{
				int prossima = (int)this.disegnatesto.MeasureText(testo[i].ToString());

				if (maggiore < prossima)
					maggiore = prossima;
			}
			
			return maggiore;
		}

		/// <summary>
		/// A layout that wraps by character count and draws straight onto the canvas, with a
		/// separate branch for each position and orientation. It uses the shared scratch fields,
		/// and for some positions it also draws the image in the space the text leaves.
		/// </summary>
		protected void disegnaTesto(Canvas canvas)
		{
			this.textx = 0;
			this.texty = 0;
			this.start = 0;
			// Characters per row are estimated from the width of "M": a width of 104 with a
			// 10-pixel "M" gives 1 + 100 / 10 = 11. n estimates how many rows the whole text
			// needs.
			this.end = 1 + (int)((this.contenuti.Width() - 4) / this.disegnatesto.MeasureText("M"));

			if (this.end > 0)
				this.n = 1 + (int)this.testo.Length / this.end;

			this.numOfRow = 1;
			// maxRows is how many rows of tmp_sizeFont fit the height; maxRowLenght is the height
			// less 4, the pixel limit for non-overlaid rows. Height 104 with size 20 gives 5 and
			// 100.
			this.maxRows = (int)((this.contenuti.Height() - 4) / this.tmp_sizeFont);
			this.maxRowLenght = (int)(this.contenuti.Height() - 4);
			this.row = 0;

			if (!verticale)
			{
				switch (posizioneTesto)
				{
					// Rows go down from the top, centred, with each source line cut into chunks of
					// end characters. Non-overlaid text stops drawing at the pixel limit. When a
					// line ends exactly on a chunk boundary, the final pass draws an empty
					// remainder.
					case Position.Up:
						this.texty = (int)contenuti.Top;
						this.disegnatesto.TextAlign = Paint.Align.Center;
						this.textx = ((int)contenuti.Left + (int)contenuti.Right) / 2;
						numOfRow = 1;

						string[] parole1 = testo.Split(separatore, testo.Length);
						foreach (string riga in parole1)
						{
							this.n = 1 + (int)riga.Length / this.end;
							this.start = 0;
							for (int k = n - 1; k >= 0; k--)
							{
								if (this.numOfRow - 1 < this.maxRows)
								{
									if (riga.Length >= this.end + this.start)
									{
										if (this.SovraImpressa || this.numOfRow * this.tmp_sizeFont < this.maxRowLenght)
										{
											canvas.DrawText(riga.Substring(this.start, this.end), this.textx, this.texty + this.numOfRow * this.tmp_sizeFont, this.disegnatesto);
											this.row++;
										}

										// A chunk that ends its line exactly does not advance the
										// row, because the increment after the loop does that for
										// the line.
										if (!(riga.Length == this.end + this.start))
											this.numOfRow++;
        
										this.start += this.end;
									}
									else
									{
										if (this.SovraImpressa || this.numOfRow * this.tmp_sizeFont < this.maxRowLenght)
										{
											canvas.DrawText(riga.Substring(this.start), this.textx, this.texty + this.numOfRow * this.tmp_sizeFont, this.disegnatesto);

											if (riga.Substring(this.start) != "")
												this.row++;
										}
										else
										{
											break;
										}
									}
								}
							}

							this.numOfRow++;
						}

						// The image goes below the text. gabbiaImmaginey is the height of the
						// drawn rows plus 2. An image taller than what remains is shrunk to that
						// height with its aspect kept; otherwise it is centred there. Example: 2
						// rows of 20 give 42, and with height 200 and an image 100 tall the image
						// starts 42 + 29 = 71 down.
						if (this.pathImmagine != "" && !this.SovraImpressa && !this.riempiForma)
						{
							int gabbiaImmaginey = (int)(this.row * this.tmp_sizeFont) + 2;
							int padYimmagine = this.sfondoy;
							int padXimmagine = this.sfondox;

							if (this.sfondoy > (int)this.contenuti.Height() - gabbiaImmaginey)
							{
								padYimmagine = (int)this.contenuti.Height() - gabbiaImmaginey;
								padXimmagine = (this.sfondox * padYimmagine) / this.sfondoy;
							}
							else
								gabbiaImmaginey += ((int)this.contenuti.Height() - gabbiaImmaginey - this.sfondoy) / 2;

							int padx = (int)((this.contenuti.Width() - padXimmagine) / 2);

							using (Bitmap b = BitmapHelpers.LoadAndResizeBitmap(this.pathImmagine, (int)this.contenuti.Width(), (int)this.contenuti.Height()))
							{
								if(b != null)
								{
									if (this.riempiContenuti)
										canvas.DrawBitmap(b, null, new Rect((int)this.contenuti.Left, (int)this.contenuti.Top, (int)this.contenuti.Right, (int)this.contenuti.Bottom), null);
									else
										canvas.DrawBitmap(b, null, new Rect((int)this.contenuti.Left + padx, (int)this.contenuti.Top + gabbiaImmaginey, (int)this.contenuti.Right - padx, (int)this.contenuti.Bottom), null);
								}
							}
						}
						break;
					// Two passes: the first only counts rows so the block can be centred
					// vertically, the second draws the chunks from the computed start baseline.
					case Position.Left:
						this.disegnatesto.TextAlign = Paint.Align.Center;
						this.textx = (int)contenuti.Left;
						this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 + this.tmp_sizeFont / 2);
						this.numOfRow = 1;

						string[] parole2 = testo.Split(separatore, testo.Length);
						foreach (string riga in parole2)
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 - this.numOfRow * (this.tmp_sizeFont / 2));
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (this.numOfRow - 1 < this.maxRows)
									{
										if (riga.Length >= this.end + start)
										{
											if (!(riga.Length == this.end + this.start))
												this.numOfRow++;

											this.start += this.end;
										}
									}
								}

								this.numOfRow++;
							}
						}

						// Start baseline: the vertical centre plus half a line, minus half a line
						// per counted row. Centre 100, size 20 and a count of 3 give 80, so with
						// numOfRow reset to 1 the first row lands at 100.
						this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 + this.tmp_sizeFont / 2 - this.numOfRow * (this.tmp_sizeFont / 2));
						this.numOfRow = 1;

						string[] parole3 = testo.Split(separatore, testo.Length);
						foreach (string riga in parole3)
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (riga.Length >= this.end + this.start)
									{
										canvas.DrawText(riga.Substring(this.start, this.end), this.textx, this.texty + this.numOfRow * this.tmp_sizeFont, this.disegnatesto);

										if (!(riga.Length == this.end + this.start))
											this.numOfRow++;

										this.start += this.end;
									}
									else
									{
										canvas.DrawText(riga.Substring(this.start), this.textx, this.texty + this.numOfRow *this.tmp_sizeFont, this.disegnatesto);
									}
								}

								this.numOfRow++;
							}
						}
						break;
					// Same two-pass scheme as Left, with the rows centred on the middle of
					// contenuti.
					case Position.Center:
						this.disegnatesto.TextAlign = Paint.Align.Center;
						this.textx = (int)((this.contenuti.Right + this.contenuti.Left) / 2);
						this.texty = (int)(this.Height / 2 + this.tmp_sizeFont / 2);
						this.numOfRow = 1;

						string[] parole4 = this.testo.Split(this.separatore, this.testo.Length);
						foreach (string riga in parole4)
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 - this.numOfRow * (this.tmp_sizeFont / 2));
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (this.numOfRow - 1 < this.maxRows)
									{
										if (riga.Length >= this.end + this.start)
										{
											if (!(riga.Length == this.end + this.start))
												numOfRow++;

											this.start += this.end;
										}
									}
								}

								this.numOfRow++;
							}
						}

						this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 + this.tmp_sizeFont / 2 - this.numOfRow * (this.tmp_sizeFont / 2));
						this.numOfRow = 1;

						string[] parole5 = this.testo.Split(this.separatore, this.testo.Length);
						foreach (string riga in parole5)
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (this.numOfRow - 1 < this.maxRows)
									{
										if (riga.Length >= this.end + this.start)
										{
											canvas.DrawText(riga.Substring(this.start, this.end), this.textx, this.texty + this.numOfRow * this.tmp_sizeFont, this.disegnatesto);

											if (!(riga.Length == this.end + this.start))
												numOfRow++;

											this.start += this.end;
										}
										else
										{
											canvas.DrawText(riga.Substring(this.start), this.textx, this.texty + this.numOfRow * this.tmp_sizeFont, this.disegnatesto);
										}
									}
								}

								this.numOfRow++;
							}
						}
						break;
					// Same two-pass scheme, anchored near the right edge and moved 2 pixels
					// further in for italic text. The start baseline uses maxRows when the count
					// exceeds it.
					case Position.Right:
						this.disegnatesto.TextAlign = Paint.Align.Center;
						this.textx = (int)this.contenuti.Right - 3;

						if (this.italic)
							this.textx -= 2;

						this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 + this.tmp_sizeFont / 2);
						this.numOfRow = 1;

						string[] parole6 = this.testo.Split(this.separatore, this.testo.Length);
						foreach (string riga in parole6)
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 - this.numOfRow * (this.tmp_sizeFont / 2));
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (this.numOfRow - 1 < this.maxRows)
									{
										if (riga.Length >= this.end + this.start)
										{
											if (!(riga.Length == this.end + this.start))
												this.numOfRow++;

											this.start += this.end;
										}
									}
								}

								this.numOfRow++;
							}
						}

						if (this.numOfRow - 1 < this.maxRows)
							this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 + this.tmp_sizeFont / 2 - this.numOfRow * (this.tmp_sizeFont / 2));
						else
							this.texty = (int)((this.contenuti.Bottom + this.contenuti.Top) / 2 + this.tmp_sizeFont / 2 - this.maxRows * (this.tmp_sizeFont / 2));

						this.numOfRow = 1;

						string[] parole7 = this.testo.Split(this.separatore, this.testo.Length);
						foreach (string riga in parole7)
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (this.numOfRow - 1 < this.maxRows)
									{
										if (riga.Length >= this.end + this.start)
										{
											canvas.DrawText(riga.Substring(this.start, this.end), this.textx, this.texty + this.numOfRow * this.tmp_sizeFont, this.disegnatesto);

											if (!(riga.Length == this.end + this.start))
												this.numOfRow++;
        
											this.start += this.end;
										}
										else
										{
											canvas.DrawText(riga.Substring(this.start), this.textx, this.texty + this.numOfRow * this.tmp_sizeFont, this.disegnatesto);
										}
									}

									this.numOfRow++;
								}
							}
						}
						break;
					// Down: lines are processed last to first, so rows stack upward from 6 pixels
					// above the bottom. Rows that would cross the top edge are skipped but still
					// counted in row.
					default:
						this.disegnatesto.TextAlign = Paint.Align.Center;
						this.textx = (int)(this.contenuti.Right + this.contenuti.Left) / 2;
						this.texty = (int)this.contenuti.Bottom - 6;
						this.numOfRow = 1;
						String[] parole8 = this.testo.Split(this.separatore, this.testo.Length);
						
						for (int x = parole8.Length - 1; x >= 0; x--)
						{
							string riga = parole8[x];

							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								int i1 = this.numOfRow - 1;
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (riga.Length >= this.end + this.start)
									{
										if (this.SovraImpressa || (k + i1) * this.tmp_sizeFont < this.maxRowLenght)
										{
											if (this.texty - (k + i1) * this.tmp_sizeFont > this.contenuti.Top + this.tmp_sizeFont)
												canvas.DrawText(riga.Substring(this.start, this.end), this.textx, this.texty - (k + i1) * this.tmp_sizeFont, this.disegnatesto);

											this.row++;
										}

										this.numOfRow++;
										this.start += this.end;
									}
									else
									{
										if (this.SovraImpressa || (i1 * this.tmp_sizeFont < this.maxRowLenght))
										{
											if (this.texty - i1 * this.tmp_sizeFont > this.contenuti.Top)
												canvas.DrawText(riga.Substring(this.start), this.textx, this.texty - i1 * this.tmp_sizeFont, this.disegnatesto);

											this.row++;
										}
									}
								}
								this.numOfRow++;
								i1 = this.numOfRow;
							}
						}

						// The image goes above the text. gabbiaImmagine2 is the band used by the
						// rows, plus half the leftover height when the fitted image is shorter
						// than what remains, and it is cut from the image's bottom edge.
						if (this.pathImmagine != "" && !this.SovraImpressa && !this.riempiForma)
						{
							int gabbiaImmagine = (int)(this.row * this.tmp_sizeFont) + 2;
							int gabbiaImmagine2 = gabbiaImmagine;
							int padYimmagine = this.sfondoy;
							int padXimmagine = this.sfondox;

							if (this.sfondoy > this.contenuti.Height() - gabbiaImmagine)
							{
								padYimmagine = (int)this.contenuti.Height() - gabbiaImmagine;
								padXimmagine = (this.sfondox * padYimmagine) / this.sfondoy;
							}
							else
								gabbiaImmagine2 += (int)((this.contenuti.Height() - gabbiaImmagine - this.sfondoy) / 2);

							int padx = (int)((this.contenuti.Width() - padXimmagine) / 2);

							using (Bitmap b = BitmapHelpers.LoadAndResizeBitmap(this.pathImmagine, (int)this.contenuti.Width(), (int)this.contenuti.Height()))
							{
								if(b != null)
								{
									if (this.riempiContenuti)
										canvas.DrawBitmap(b, null, new Rect((int)this.contenuti.Left, (int)this.contenuti.Top, (int)this.contenuti.Right, (int)this.contenuti.Bottom), null);
									else
										canvas.DrawBitmap(b, null, new Rect((int)this.contenuti.Left + padx, (int)this.contenuti.Top, (int)this.contenuti.Right - padx, (int)this.contenuti.Bottom - gabbiaImmagine2), null);
								}
							}
						}
						break;
				}
			}
			else
			{
				// For vertical text maxRows counts columns: the width divided by 1.5 times the
				// width of "A". A width of 120 with a 10-pixel "A" gives 8.
				this.maxRows = (int)(this.contenuti.Width() / (this.disegnatesto.MeasureText("A") * 1.5f));

				switch (posizioneTesto)
				{
					// end becomes characters per column from the height; maxRowLenght becomes 30%
					// of the width, the pixel budget for non-overlaid columns. The first pass only
					// walks the chunks to count columns. The second pass draws each column from
					// the top, laying columns leftward from textx. Lines go in reverse, so the
					// first source line ends up leftmost.
					case Position.Up:
						textx = (int)((contenuti.Right + contenuti.Left) / 2);
						numOfRow = 1;
						end = (int)((contenuti.Height() - 4) / tmp_sizeFont);
						n = 1 + (int)testo.Length / end;
						maxRowLenght = (int)((contenuti.Width() - 4) * 3 / 10);

						string[] parole9 = testo.Split(separatore, testo.Length);
						foreach (string riga in parole9.Reverse())
						{
							if (numOfRow - 1 < maxRows)
							{
								n = 1 + (int)riga.Length / end;
								int i1 = numOfRow - 1;

								this.texty = (int)(contenuti.Top + this.tmp_sizeFont + 2);
								this.start = 0;

								for (int k = n - 1; k >= 0; k--)
								{
									if (numOfRow - 1 < maxRows)
									{
										this.texty = (int)(contenuti.Top + this.tmp_sizeFont + 2);

										if (riga.Length >= end + start)
										{
											if (SovraImpressa || (k + i1) * tmp_sizeFont < maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start, this.end).ToCharArray())
												{
													texty += (int)tmp_sizeFont;
												}

												row++;
											}

											numOfRow++;
											this.start += this.end;
										}
										else
										{
											this.texty = (int)this.tmp_sizeFont + 2;

											if (SovraImpressa || i1 * this.tmp_sizeFont < maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start).ToCharArray())
												{
													texty += (int)this.tmp_sizeFont;
												}                                                  
												
												row++;
											}
										}
									}
								}

								numOfRow++;
								i1 = numOfRow;
							}
						}

						// textx centres the block of columns. Centre 100, size 20 and a count that
						// leaves numOfRow at 4 give 100 - 10 + 30 = 120 for the rightmost column.
						if (numOfRow - 1 < maxRows)
							this.textx = (int)((contenuti.Right + contenuti.Left) / 2 - this.tmp_sizeFont / 2 + (numOfRow - 1) * (this.tmp_sizeFont / 2));
						else
							this.textx = (int)((contenuti.Right + contenuti.Left) / 2 - this.tmp_sizeFont / 2 + maxRows * (this.tmp_sizeFont / 2));

						numOfRow = 1;

						foreach (string riga in parole9.Reverse())
						{
							if (numOfRow - 1 < maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								int i1 = numOfRow - 1;

								this.texty = (int)(contenuti.Top + this.tmp_sizeFont + 2);
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									texty = (int)(contenuti.Top + this.tmp_sizeFont + 2);

									if (riga.Length >= this.end + start)
									{
										if (SovraImpressa || (k + i1) * this.tmp_sizeFont < maxRowLenght)
										{
											if (this.textx - (k + i1) * this.tmp_sizeFont > this.contenuti.Left)
											{
												foreach (char c in riga.Substring(this.start, this.end).ToCharArray())
												{
													canvas.DrawText(c.ToString(), this.textx - (k + i1) * this.tmp_sizeFont, this.texty, this.disegnatesto);
													this.texty += (int)this.tmp_sizeFont;
												}
											}

											this.row++;
										}

										this.numOfRow++;
										this.start += this.end;

									}
									else
									{
										this.texty = (int)(contenuti.Top + this.tmp_sizeFont + 2);

										if (SovraImpressa || i1 * this.tmp_sizeFont < maxRowLenght)
										{
											if (this.textx - (k + i1) * this.tmp_sizeFont > this.contenuti.Left)
											{
												foreach (char c in riga.Substring(this.start).ToCharArray())
												{
													canvas.DrawText(c.ToString(), textx - i1 * this.tmp_sizeFont, this.texty, this.disegnatesto);
													this.texty += (int)this.tmp_sizeFont;
												}
											}

											this.row++;
										}
									}
								}

								this.numOfRow++;
								i1 = this.numOfRow;
							}
						}
						break;
					// Columns go left to right from the left edge, each tmp_sizeFont + 2 pixels
					// apart. A final partial chunk is centred vertically.
					case Position.Left:
						this.texty = (int)this.contenuti.Top;
						this.textx = (int)this.contenuti.Left;
						this.numOfRow = 1;
						this.maxRowLenght = (int)((this.contenuti.Width() - 4) * 3 / 10);
						this.end = (int)((this.contenuti.Height() - 4) / this.tmp_sizeFont);
						this.n = 1 + testo.Length / this.end;

						String[] parole10 = testo.Split(separatore, testo.Length);
						foreach (string riga in parole10)
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								this.texty = (int)(contenuti.Top + this.tmp_sizeFont + 2);
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (numOfRow - 1 < maxRows)
									{
										if (riga.Length >= this.end + this.start)
										{
											if (this.SovraImpressa || this.numOfRow * this.tmp_sizeFont < this.maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start, this.end).ToCharArray())
												{
													canvas.DrawText(c.ToString(), this.textx, this.texty, this.disegnatesto);
													this.texty += (int)this.tmp_sizeFont;
												}

												this.row++;
											}

											if (!(riga.Length == this.end + this.start))
											{
												this.numOfRow++;
												this.textx += (int)this.tmp_sizeFont + 2;
											}

											this.start += this.end;
										}
										else
										{
											this.texty = (int)((this.contenuti.Top + this.contenuti.Bottom) / 2 - this.tmp_sizeFont * riga.Substring(this.start).Length / 2 + this.tmp_sizeFont / 2);

											if (this.SovraImpressa || this.riempiForma || this.numOfRow * this.tmp_sizeFont < this.maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start).ToCharArray())
												{
													canvas.DrawText(c.ToString(), this.textx, this.texty, this.disegnatesto);
													this.texty += (int)this.tmp_sizeFont;
												}

												if (riga.Substring(this.start) != "")
													this.row++;
											}
										}

										this.texty = (int)(this.contenuti.Top + this.tmp_sizeFont + 2);
									}
								}

								this.numOfRow++;
								this.textx += (int)tmp_sizeFont + 2;
							}
						}

						// The image goes to the right of the columns. gabbiaImmaginex is the drawn
						// columns times (size + 2) plus 4. The image shrinks to the remaining
						// width if it does not fit, otherwise its left edge moves half the spare
						// width further in. Example: 2 columns of 20 give 48.
						if (this.pathImmagine != "" && !this.SovraImpressa && !this.riempiForma)
						{
							int gabbiaImmaginex = (int)(this.row * (this.tmp_sizeFont + 2)) + 4;
							int padXImmagine1 = gabbiaImmaginex;
							int padYImmagine1 = this.sfondoy;
							int padXImmagine = this.sfondox;

							if (this.sfondox > this.contenuti.Width() - gabbiaImmaginex)
							{
								padXImmagine = (int)this.contenuti.Width() - gabbiaImmaginex;
								padYImmagine1 = (this.sfondoy * padXImmagine) / this.sfondox;
							}
							else
								padXImmagine1 += ((int)this.contenuti.Width() - gabbiaImmaginex - this.sfondox) / 2;

							int pady = (int)((this.contenuti.Height() - padYImmagine1) / 2);

							using (Bitmap b = BitmapHelpers.LoadAndResizeBitmap(this.pathImmagine, (int)this.contenuti.Width(), (int)this.contenuti.Height()))
							{
								if(b != null)
								{
									if (this.riempiContenuti)
										canvas.DrawBitmap(b, null, new Rect((int)this.contenuti.Left, (int)this.contenuti.Top, (int)this.contenuti.Right, (int)this.contenuti.Bottom), null);
									else
										canvas.DrawBitmap(b, null, new Rect((int)this.contenuti.Left + padXImmagine1, (int)this.contenuti.Top + pady, (int)this.contenuti.Right, (int)this.contenuti.Bottom - pady), null);
								}
							}
						}
						break;
					// Same two-pass scheme as vertical Up. A final partial chunk is centred on the
					// vertical middle when drawn.
					case Position.Center:
						this.textx = (int)((contenuti.Left + contenuti.Right) / 2);
						this.numOfRow = 1;
						this.end = (int)((contenuti.Height() - 4) / tmp_sizeFont);
						this.n = 1 + (int)this.testo.Length / this.end;
						this.maxRowLenght = (int)((contenuti.Width() - 4) * 3 / 10);

						String[] parole11 = testo.Split(separatore, testo.Length);
						foreach (string riga in parole11.Reverse())
						{
							if (numOfRow - 1 < maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								int i1 = numOfRow - 1;

								this.texty = (int)(contenuti.Top + this.tmp_sizeFont + 2);
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (numOfRow - 1 < maxRows)
									{
										this.texty = (int)(contenuti.Top + this.tmp_sizeFont) + 2;

										if (riga.Length >= this.end + this.start)
										{
											if (SovraImpressa || (k + i1) * this.tmp_sizeFont < this.maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start, this.end).ToCharArray())
												{
													texty += (int)this.tmp_sizeFont;
												}
												row++;
											}
											this.numOfRow++;
											this.start += this.end;
										}
										else
										{
											this.texty = (int)(this.Height / 2 - this.tmp_sizeFont * riga.Substring(this.start).Length / 2 + this.tmp_sizeFont / 2);

											if (this.SovraImpressa || i1 * this.tmp_sizeFont < this.maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start).ToCharArray())
												{
													this.texty += (int)this.tmp_sizeFont;
												}
												this.row++;
											}
										}
									}
								}

								this.numOfRow++;
								i1 = this.numOfRow;
							}
						}

						if (this.numOfRow - 1 < this.maxRows)
							this.textx = (int)((this.contenuti.Right + this.contenuti.Left) / 2 - this.tmp_sizeFont / 2 - 3 + (this.numOfRow - 1) * (this.tmp_sizeFont / 2));
						else
							this.textx = (int)((this.contenuti.Right + this.contenuti.Left) / 2 - this.tmp_sizeFont / 2 + this.maxRows * (this.tmp_sizeFont / 2));

						this.numOfRow = 1;

						foreach (string riga in parole11.Reverse())
						{
							this.n = 1 + (int)riga.Length / this.end;
							int i1 = numOfRow - 1;

							this.texty = (int)(this.contenuti.Top + this.tmp_sizeFont) + 2;
							this.start = 0;

							for (int k = this.n - 1; k >= 0; k--)
							{
								this.texty = (int)(this.contenuti.Top + this.tmp_sizeFont) + 2;

								if (riga.Length >= this.end + this.start)
								{
									if (this.SovraImpressa || (k + i1) * this.tmp_sizeFont < this.maxRowLenght)
										if (this.textx - (k + i1) * this.tmp_sizeFont > this.contenuti.Left)
										{
											foreach (char c in riga.Substring(this.start, this.end).ToCharArray())
											{
												canvas.DrawText(c.ToString(), this.textx - (k + i1) * this.tmp_sizeFont, this.texty, this.disegnatesto);
												this.texty += (int)this.tmp_sizeFont;
											}

											this.row++;
										}

									this.numOfRow++;
									this.start += this.end;

								}
								else
								{
									this.texty = (int)((this.contenuti.Top + this.contenuti.Bottom) / 2 - this.tmp_sizeFont * riga.Substring(this.start).Length / 2 + this.tmp_sizeFont / 2);

									if (this.SovraImpressa || i1 * this.tmp_sizeFont < this.maxRowLenght)
									{
										if (this.textx - (k + i1) * this.tmp_sizeFont > this.contenuti.Left)
										{
											foreach (char c in riga.Substring(this.start).ToCharArray())
											{
												canvas.DrawText(c.ToString(), this.textx - i1 * this.tmp_sizeFont, this.texty, this.disegnatesto);
												this.texty += (int)this.tmp_sizeFont;
											}
										}

										this.row++;
									}
								}
							}

							this.numOfRow++;
							i1 = this.numOfRow;
						}
						break;
					// A single drawing pass with columns laid leftward from the right edge,
					// followed by the image placed to their left.
					case Position.Right:
						this.textx = (int)(this.contenuti.Right - this.tmp_sizeFont - 2);
						this.numOfRow = 1;
						this.end = (int)((this.contenuti.Height() - 4) / this.tmp_sizeFont);
						this.n = 1 + testo.Length / this.end;
						this.maxRowLenght = (int)((this.contenuti.Width() - 4) * 3 / 10);

						String[] parole12 = testo.Split(separatore, testo.Length);
						foreach (string riga in parole12.Reverse())
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								int i1 = numOfRow - 1;

								this.texty = (int)(this.contenuti.Top + this.tmp_sizeFont) + 2;
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									if (this.numOfRow - 1 < this.maxRows)
									{
										this.texty = (int)(this.contenuti.Top + this.tmp_sizeFont) + 2;

										if (riga.Length >= this.end + this.start)
										{
											if (this.SovraImpressa || (k + i1) * this.tmp_sizeFont < this.maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start, this.end).ToCharArray())
												{
													canvas.DrawText(c.ToString(), this.textx - (k + i1) * this.tmp_sizeFont, this.texty, this.disegnatesto);
													this.texty += (int)this.tmp_sizeFont;
												}

												this.row++;
											}

											this.numOfRow++;
											this.start += this.end;
										}
										else
										{
											this.texty = (int)((this.contenuti.Top + this.contenuti.Bottom) / 2 - this.tmp_sizeFont * riga.Substring(this.start).Length / 2 + this.tmp_sizeFont / 2);

											if (SovraImpressa || riempiForma || i1 * tmp_sizeFont < maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start).ToCharArray())
												{
													canvas.DrawText(c.ToString(), this.textx - i1 * this.tmp_sizeFont, this.texty, this.disegnatesto);
													this.texty += (int)this.tmp_sizeFont;
												}

												this.row++;
											}
										}
									}
								}

								this.numOfRow++;
								i1 = this.numOfRow;
							}
						}

						if (this.pathImmagine != "" && !this.SovraImpressa && !this.riempiForma)
						{
							int gabbiaImmaginey = (int)(this.row * (this.tmp_sizeFont + 2)) + 4;
							int padYimmagine = gabbiaImmaginey;
							int padYimmagine1 = this.sfondoy;
							int padXimmagine = this.sfondox;

							if (this.sfondox > this.contenuti.Width() - gabbiaImmaginey)
							{
								padXimmagine = (int)this.contenuti.Width() - gabbiaImmaginey;
								padYimmagine1 = (this.sfondoy * padXimmagine) / this.sfondox;
							}
							else
								padYimmagine += (int)((this.contenuti.Width() - gabbiaImmaginey - this.sfondox) / 2);

							int pady = (int)((this.contenuti.Height() - padYimmagine1) / 2);

							using (Bitmap b = BitmapHelpers.LoadAndResizeBitmap(this.pathImmagine, (int)this.contenuti.Width(), (int)this.contenuti.Height()))
							{
								if(b != null)
								{
									if (this.riempiContenuti)
										canvas.DrawBitmap(b, null, new Rect((int)this.contenuti.Left, (int)this.contenuti.Top, (int)this.contenuti.Right, (int)this.contenuti.Bottom), null);
									else
										canvas.DrawBitmap(b, null, new Rect((int)this.contenuti.Left, (int)this.contenuti.Top + pady, (int)this.contenuti.Right - padYimmagine, (int)this.contenuti.Bottom - pady), null);
								}
							}
						}	
						break;
					// Down: two passes as in Up, but each chunk is stacked so that it ends near
					// the bottom. Bottom 200, size 20 and 3 characters give baselines 156, 176 and
					// 196.
					default:
						this.textx = (int)(this.contenuti.Width() / 2);
						this.numOfRow = 1;
						this.end = (int)((this.contenuti.Height() - 4) / this.tmp_sizeFont);
						this.n = 1 + this.testo.Length / this.end;
						this.maxRowLenght = (int)((this.contenuti.Width() - 4) * 3 / 10);

						String[] parole13 = this.testo.Split(this.separatore, this.testo.Length);
						foreach (string riga in parole13.Reverse())
						{
							if (this.numOfRow - 1 < this.maxRows)
							{
								this.n = 1 + (int)riga.Length / this.end;
								int i1 = numOfRow - 1;

								this.texty = (int)this.contenuti.Bottom;
								this.start = 0;

								for (int k = this.n - 1; k >= 0; k--)
								{
									this.texty = (int)(this.contenuti.Bottom - this.tmp_sizeFont * riga.Substring(this.start).Length);

									if (this.numOfRow - 1 < this.maxRows)
									{
										this.texty = (int)this.contenuti.Bottom;

										if (riga.Length >= this.end + this.start)
										{
											if (this.SovraImpressa || (k + i1) * this.tmp_sizeFont < this.maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start, this.end).ToCharArray())
												{
													this.texty += (int)this.tmp_sizeFont;
												}

												this.row++;
											}

											this.numOfRow++;
											this.start += this.end;
										}
										else
										{
											this.texty = (int)this.contenuti.Bottom;

											if (this.SovraImpressa || i1 * this.tmp_sizeFont < this.maxRowLenght)
											{
												foreach (char c in riga.Substring(this.start).ToCharArray())
												{
													this.texty += (int)this.tmp_sizeFont;
												}

												this.row++;
											}
										}
									}
								}

								this.numOfRow++;
								i1 = this.numOfRow;
							}
						}

						if (this.numOfRow - 1 < this.maxRows)
							this.textx = (int)((this.contenuti.Right + this.contenuti.Left) / 2 - this.tmp_sizeFont / 2 - 3 + (this.numOfRow - 1) * (this.tmp_sizeFont / 2));
						else
							this.textx = (int)((this.contenuti.Right + this.contenuti.Left) / 2 - this.tmp_sizeFont / 2 + this.maxRows * (this.tmp_sizeFont / 2));

						this.numOfRow = 1;

						foreach (string riga in parole13.Reverse())
						{
							this.n = 1 + (int)riga.Length / this.end;
							int i1 = this.numOfRow - 1;
							this.texty = (int)this.contenuti.Bottom;
							this.start = 0;

							for (int k = this.n - 1; k >= 0; k--)
							{
								if (riga.Length >= this.end + this.start)
								{
									if (this.SovraImpressa || (k + i1) * this.tmp_sizeFont < this.maxRowLenght)
									{
										this.texty = (int)(this.contenuti.Bottom + this.tmp_sizeFont - 4 - this.tmp_sizeFont * riga.Substring(this.start, this.end).Length);

										if (this.textx - (k + i1) * this.tmp_sizeFont > this.contenuti.Left)
										{
											foreach (char c in riga.Substring(this.start, this.end).ToCharArray())
											{
												canvas.DrawText(c.ToString(), this.textx - (k + i1) * this.tmp_sizeFont, this.texty, this.disegnatesto);
												this.texty += (int)this.tmp_sizeFont;
											}
										}

										this.row++;
									}

									this.numOfRow++;
									this.start += this.end;

								}
								else
								{
									this.texty = (int)(this.contenuti.Bottom + this.tmp_sizeFont - 4 - this.tmp_sizeFont * riga.Substring(this.start).Length);

									if (this.SovraImpressa || i1 * this.tmp_sizeFont < this.maxRowLenght)
									{
										if (this.textx - (k + i1) * this.tmp_sizeFont > this.contenuti.Left)
										{
											foreach (char c in riga.Substring(this.start).ToCharArray())
											{
												canvas.DrawText(c.ToString(), this.textx - i1 * this.tmp_sizeFont, this.texty, this.disegnatesto);
												this.texty += (int)this.tmp_sizeFont;
											}
										}

										this.row++;
									}
								}
							}

							this.numOfRow++;
							i1 = this.numOfRow;
						}

						break;
				}
			}
		}
		#endregion

		#region Eventi
		/// <summary>
		/// Selection driven by the static GrigliaUtils state. In creaGriglia (unless cells are
		/// being resized) a click toggles Selected, keeps a single selection in cellaSelezionata or
		/// a multiple one in celleSelezionate, and updates the parent's buttons. In creaStruttura
		/// only one cell stays selected, except that a previous storic cell stays selected.
		/// </summary>
		public void onClick()
		{
			if (!this.Selected)
			{
				// Tested before Selected changes. A click on an unselected cell, in any state but
				// creaStruttura, requests a GIF restart and a redraw.
				if (this.cellaIn != CellaIn.creaStruttura)
				{
					this.animation = true;
					Invalidate();
				}
			}

			if (this.cellaIn == CellaIn.creaGriglia)
			{
				if (GrigliaUtils.state != ModalitàCreaGriglia.ModificaDimensioniCella)
				{
					if (!this.Selected)
					{
						//selezionata - prima era false
						this.Selected = true;

						if (GrigliaUtils.state != ModalitàCreaGriglia.SelezioneCelleMultipla)
						{
							// The previously selected cell is deselected before this one becomes
							// the single selection.
							if (GrigliaUtils.cellaSelezionata != null)
							{
								GrigliaUtils.cellaSelezionata.Selected = false;
								GrigliaUtils.cellaSelezionata.Draw(new Canvas());
								GrigliaUtils.cellaSelezionata = this;
							}
							else
							{
								GrigliaUtils.cellaSelezionata = this;
							}

							GrigliaUtils.parent.ChangeButtons(true);
						}
						else
						{
							if (!GrigliaUtils.celleSelezionate.Contains(this))
								GrigliaUtils.celleSelezionate.Add(this);

							GrigliaUtils.parent.ChangeButtons(true);
							// Multi-selection keeps no single-selection reference.
							GrigliaUtils.cellaSelezionata = null;
						}
					}
					else
					{
						this.Selected = false;

						if (GrigliaUtils.state != ModalitàCreaGriglia.SelezioneCelleMultipla)
						{
							GrigliaUtils.cellaSelezionata = null;
							GrigliaUtils.parent.ChangeButtons(false);
						}
						else
						{
							// Buttons stay enabled when one cell is dropped from a full selection,
							// and are disabled only once the multi-selection is empty.
							if (GrigliaUtils.celleSelezionate.Count == GrigliaUtils.parent.Griglia().viewCelle.Count)
							{
								GrigliaUtils.celleSelezionate.Remove(this);
								GrigliaUtils.parent.ChangeButtons(true);
							}
							else
								GrigliaUtils.celleSelezionate.Remove(this);

							if (GrigliaUtils.celleSelezionate.Count == 0)
								GrigliaUtils.parent.ChangeButtons(false);
						}
					}
					Invalidate();
				}
			}
			else
			{
				if (this.cellaIn == CellaIn.creaStruttura)
				{
					if (!this.Selected)
					{
						//mettere a true - prima era false
						this.Selected = true;
						if (GrigliaUtils.cellaSelezionata != null)
						{
							// A storic cell keeps its selection when another cell is picked.
							if (!GrigliaUtils.cellaSelezionata.storic)
							{
								GrigliaUtils.cellaSelezionata.Selected = false;
								GrigliaUtils.cellaSelezionata.Invalidate();
							}
						}
						GrigliaUtils.cellaSelezionata = this;
					}
					else
					{
						//mettere a false - prima era true
						if (this.storic) this.storic = false;
						this.Selected = false;
						GrigliaUtils.cellaSelezionata = null;
					}
					Invalidate();
				}
			}
		}
		#endregion
		#region Attributi
		/// <summary>
		/// Returns the cell to an empty Normale state. Unlike Initialize, the font size becomes 11
		/// and changeStatus makes the cell visible, selectable and scannable and invalidates it.
		/// stile is re-resolved from stilePredefinito 0 at the next draw; verticale, bold, italic,
		/// mantieniProporzioni and the layout keep their values.
		/// </summary>
		public void Reset()
		{
			this.tipo = TipoCella.Normale;
			this.testo = "";
			this.pathImmagine = "";
			this.posizioneTesto = Position.Down;
			this.Xml_tipoFont = "Default";
			this.textColor = Color.Black;
			this.stilePredefinito = 0;
			this.coloreSfondoBanco = Color.White;
			this.riempiContenuti = false;
			this.riempiForma = false;
			this.notAnimate = false;
			this.SovraImpressa = true;
			this.changeStatus(false, true, true);
			this.scrittura_banco = true;
			this.Xml_sizeFont = 11;
			this.primoDisegno = true;
			this.comandi = new List<List<string>>();
		}

		/// <summary>
		/// Sets the layout width (resizex sets the height) and raises primoDisegno.
		/// </summary>
		public void resizey(int d)
		{
			this.LayoutParameters.Width = d;
			primoDisegno = true;
		}

		public void resizex(int d)
		{
			this.LayoutParameters.Height = d;
			primoDisegno = true;
		}

		/// <summary>
		/// Clona il contenuto di una cella nella cella temporanea
		/// </summary>
		public void cloneContents()
		{
			// ShareInfo, stile and comandi are assigned by reference, so this cell and
			// GrigliaUtils.tmp share one command list afterwards. Layout, Primo and Ultimo are not
			// copied.
			this.ShareInfo = GrigliaUtils.tmp.ShareInfo;
			this.ID = GrigliaUtils.tmp.ID;
			this.tipo = GrigliaUtils.tmp.tipo;
			this.testo = GrigliaUtils.tmp.testo;
			this.textColor = GrigliaUtils.tmp.textColor;
			this.Xml_tipoFont = GrigliaUtils.tmp.Xml_tipoFont;
			this.Xml_sizeFont = GrigliaUtils.tmp.Xml_sizeFont;
			this.coloreSfondoBanco = GrigliaUtils.tmp.coloreSfondoBanco;
			this.verticale = GrigliaUtils.tmp.verticale;
			this.barrato = GrigliaUtils.tmp.barrato;
			this.bold = GrigliaUtils.tmp.bold;
			this.italic = GrigliaUtils.tmp.italic;
			this.underline = GrigliaUtils.tmp.underline;
			this.comandi = GrigliaUtils.tmp.comandi;
			this.stilePredefinito = GrigliaUtils.tmp.stilePredefinito;
			this.stile = GrigliaUtils.tmp.stile;
			this.posizioneTesto = GrigliaUtils.tmp.posizioneTesto;
			this.SovraImpressa = GrigliaUtils.tmp.SovraImpressa;
			this.pathImmagine = GrigliaUtils.tmp.pathImmagine;
			this.selezionabile = GrigliaUtils.tmp.selezionabile;
			this.scansionabile = GrigliaUtils.tmp.scansionabile;
			this.nascosta = GrigliaUtils.tmp.nascosta;
			this.scrittura_banco = GrigliaUtils.tmp.scrittura_banco;
			this.riempiContenuti = GrigliaUtils.tmp.riempiContenuti;
			this.riempiForma = GrigliaUtils.tmp.riempiForma;
			this.mantieniProporzioni = GrigliaUtils.tmp.mantieniProporzioni;
			this.notAnimate = GrigliaUtils.tmp.notAnimate;

			primoDisegno = true;
		}

		/// <summary>
		/// Copying is delegated to the Cell's CopyTo. For a Normale cell whose image path no longer
		/// exists, the same file name under the grid's Tmp folder is used if that file is there.
		/// Exceptions in this lookup are swallowed, and res is returned as copied.
		/// </summary>
		public CellaView cloneByCella(Cell c, String nomeGriglia)
		{
			CellaView res = c.CopyTo(this, nomeGriglia);

			try
			{
				if (res.pathImmagine != "" && res.tipo == TipoCella.Normale)
				{
					if (!System.IO.File.Exists(res.pathImmagine))
					{
						if (System.IO.File.Exists(GrigliaUtils.pathStrutture + "/Griglie/" + nomeGriglia + "/Tmp/" + ((Normal)c).image.Name))
						{
							res.pathImmagine = GrigliaUtils.pathStrutture + "/Griglie/" + nomeGriglia + "/Tmp/" + ((Normal)c).image.Name;
						}
					}
				}
			}
			catch
			{

			}
			return res;
		}
		   
		/// <summary>
		/// Copies from a temporary Normal through TmpCopyTo; LoadTmp uses it.
		/// </summary>
		public CellaView cloneByCellaTmp(Normal c, String nomeGriglia)
		{
			CellaView res = c.TmpCopyTo(this, nomeGriglia);

			return res;
		}

		/// <summary>
		/// Copies from GrigliaUtils.cellaSelezionata, which must be non-null. Unlike cloneContents
		/// it also copies Primo/Ultimo and a new LayoutParams of the same size, and it copies
		/// comandi one inner list at a time, so edits to the copy leave the source alone. stile and
		/// ShareInfo remain shared references.
		/// </summary>
		public void clone()
		{
			this.ShareInfo = GrigliaUtils.cellaSelezionata.ShareInfo;
			this.ID = GrigliaUtils.cellaSelezionata.ID;
			this.Primo = GrigliaUtils.cellaSelezionata.Primo;
			this.Ultimo = GrigliaUtils.cellaSelezionata.Ultimo;
			this.tipo = GrigliaUtils.cellaSelezionata.tipo;
			this.testo = GrigliaUtils.cellaSelezionata.testo;
			this.LayoutParameters = new Android.Views.ViewGroup.LayoutParams(GrigliaUtils.cellaSelezionata.LayoutParameters.Width,
																			 GrigliaUtils.cellaSelezionata.LayoutParameters.Height);
			this.textColor = GrigliaUtils.cellaSelezionata.textColor;
			this.Xml_tipoFont = GrigliaUtils.cellaSelezionata.Xml_tipoFont;
			this.Xml_sizeFont = GrigliaUtils.cellaSelezionata.Xml_sizeFont;
			this.coloreSfondoBanco = GrigliaUtils.cellaSelezionata.coloreSfondoBanco;
			this.stilePredefinito = GrigliaUtils.cellaSelezionata.stilePredefinito;
			this.stile = GrigliaUtils.cellaSelezionata.stile;
			this.verticale = GrigliaUtils.cellaSelezionata.verticale;
			this.barrato = GrigliaUtils.cellaSelezionata.barrato;
			this.bold = GrigliaUtils.cellaSelezionata.bold;
			this.italic = GrigliaUtils.cellaSelezionata.italic;
			this.underline = GrigliaUtils.cellaSelezionata.underline;
			this.posizioneTesto = GrigliaUtils.cellaSelezionata.posizioneTesto;
			this.SovraImpressa = GrigliaUtils.cellaSelezionata.SovraImpressa;
			this.pathImmagine = GrigliaUtils.cellaSelezionata.pathImmagine;
			this.selezionabile = GrigliaUtils.cellaSelezionata.selezionabile;
			this.scansionabile = GrigliaUtils.cellaSelezionata.scansionabile;
			this.nascosta = GrigliaUtils.cellaSelezionata.nascosta;
			this.scrittura_banco = GrigliaUtils.cellaSelezionata.scrittura_banco;
			this.comandi = new List<List<string>>();

			foreach (List<string> comando in GrigliaUtils.cellaSelezionata.comandi)
			{
				this.comandi.Add(new List<string>(comando));
			}

			this.riempiContenuti = GrigliaUtils.cellaSelezionata.riempiContenuti;
			this.riempiForma = GrigliaUtils.cellaSelezionata.riempiForma;
			this.mantieniProporzioni = GrigliaUtils.cellaSelezionata.mantieniProporzioni;
			this.notAnimate = GrigliaUtils.cellaSelezionata.notAnimate;
			primoDisegno = true;
		}

		/// <summary>
		/// Like clone but from the given cell. ID is not copied, and the layout size only when the
		/// source has LayoutParameters.
		/// </summary>
		public void cloneCop(CellaView copiata)
		{
			this.Primo = copiata.Primo;
			this.Ultimo = copiata.Ultimo;
			this.ShareInfo = copiata.ShareInfo;
			this.testo = copiata.testo;
			this.tipo = copiata.tipo;

			if(copiata.LayoutParameters != null)
				this.LayoutParameters = new Android.Views.ViewGroup.LayoutParams(copiata.LayoutParameters.Width,
																				copiata.LayoutParameters.Height);
			this.textColor = copiata.textColor;
			this.Xml_tipoFont = copiata.Xml_tipoFont;
			this.Xml_sizeFont = copiata.Xml_sizeFont;
			this.posizioneTesto = copiata.posizioneTesto;
			this.coloreSfondoBanco = copiata.coloreSfondoBanco;
			this.verticale = copiata.verticale;
			this.barrato = copiata.barrato;
			this.bold = copiata.bold;
			this.italic = copiata.italic;
			this.underline = copiata.underline;
			this.SovraImpressa = copiata.SovraImpressa;
			this.pathImmagine = copiata.pathImmagine;
			this.selezionabile = copiata.selezionabile;
			this.scansionabile = copiata.scansionabile;
			this.nascosta = copiata.nascosta;
			this.scrittura_banco = copiata.scrittura_banco;
			this.comandi = new List<List<string>>();

			foreach (List<string> comando in copiata.comandi)
			{
				this.comandi.Add(new List<string>(comando));
			}

			this.stilePredefinito = copiata.stilePredefinito;
			this.stile = copiata.stile;
			this.riempiContenuti = copiata.riempiContenuti;
			this.riempiForma = copiata.riempiForma;
			this.mantieniProporzioni = copiata.mantieniProporzioni;
			this.notAnimate = copiata.notAnimate;
			this.primoDisegno = true;
		}

		/// <summary>
		/// Maps tipo to its Cell subclass; unknown types serialize as Normal.
		/// </summary>
		public Cell toSerializable()
		{
			switch (tipo)
			{
				case TipoCella.Predizione:
					return new PredictionCell(this);
				case TipoCella.LiveView:
					return new LiveView(this);
				case TipoCella.Normale:
					return new Normal(this);
				case TipoCella.BancoTesto:
					return new TextBench(this);
				case TipoCella.BancoSimboli:
					return new SymbolBench(this);
				case TipoCella.BancoCalcoli:
					return new CalcBench(this);
				case TipoCella.BancoMultimedia:
					return new MediaBench(this);
				default:
					return new Normal(this);
			}
		}

		/// <summary>
		/// Same mapping as toSerializable except Normale, which uses Normal(this, true); SaveTmp
		/// casts the result to Normal.
		/// </summary>
		public Cell toSerializableTmp()
		{
			switch (this.tipo)
			{
				case TipoCella.Predizione:
					return new PredictionCell(this);
				case TipoCella.LiveView:
					return new LiveView(this);
				case TipoCella.Normale:
					return new Normal(this, true);
				case TipoCella.BancoTesto:
					return new TextBench(this);
				case TipoCella.BancoSimboli:
					return new SymbolBench(this);
				case TipoCella.BancoCalcoli:
					return new CalcBench(this);
				case TipoCella.BancoMultimedia:
					return new MediaBench(this);
				default:
					return new Normal(this);
			}
		}

		/// <summary>
		/// Returns the first command with at least two elements whose last element is Rapid or
		/// whose third element is Sintesi or Registrazione, else null. For example [Leggi Testo,
		/// ciao, Sintesi] matches.
		/// </summary>
		public List<String> haComandoRapido()
		{
			foreach (List<string> comando in this.comandi)
			{
				if (comando.Count > 1 &&
						(comando[comando.Count - 1] == "Rapid" ||
							(comando.Count > 2 && (comando[2] == "Sintesi" || comando[2] == "Registrazione"))))
					return comando;
			}
			return null;
		}

		/// <summary>
		/// Replaces the first Leggi Testo or Riproduci Suono command whose second element equals
		/// daRimpiazzare. Every command must have at least two elements. A null comando leaves the
		/// list untouched but still stops at the match.
		/// </summary>
		public void rimpiazzaComandoRapido(List<String> comando, String daRimpiazzare)
		{
			for (int i = 0; i < this.comandi.Count; i++)
			{
				if ((this.comandi[i][0] == "Leggi Testo" || this.comandi[i][0] == "Riproduci Suono") && this.comandi[i][1] == daRimpiazzare)
				{
					if (comando != null)
						this.comandi[i] = comando;

					break;
				}
			}
		}

		/// <summary>
		/// True if any non-null command has a name found in Comandi.univoci.
		/// </summary>
		public bool haSalta()
		{
			foreach (List<string> comando in this.comandi)
			{
				if(comando != null)
					if (comando.Count > 0 && Comandi.univoci.Contains(comando[0]))
						return true;
			}
			return false;
		}

		/// <summary>
		/// Scans the univoci commands in order and returns a fixed code for the first one named
		/// "Salta a Home", "Salta a Precedente" or "Salta a Successiva". Other univoci commands are
		/// passed over, and -1 is returned when none match.
		/// </summary>
		public int getSaltoSpeciale()
		{
			foreach (List<string> comando in this.comandi)
			{
				if (comando != null)
					if (comando[0] != null && Comandi.univoci.Contains(comando[0]))
					{
						if (comando[0] == "Salta a Home")
							return 10002;

						if (comando[0] == "Salta a Precedente")
							return 10003;

						if (comando[0] == "Salta a Successiva")
							return 10004;
					}
			}
			return -1;
		}

		/// <summary>
		/// True only for a univoci command named "Salta a Struttura" or "Salta a Griglia".
		/// </summary>
		public bool haSaltaGriglia()
		{
			foreach (List<string> comando in this.comandi)
			{
				if (comando != null)
					if (comando[0] != null && Comandi.univoci.Contains(comando[0]))
					{
						if (comando[0] == "Salta a Struttura" || comando[0] == "Salta a Griglia")
							return true;
					}
			}
			return false;
		}

		/// <summary>
		/// Expects every command to be non-null with at least one element, since it reads element 0
		/// directly.
		/// </summary>
		public bool haRiposo()
		{
			foreach (List<string> comando in this.comandi)
			{
				if (comando[0] == "Riposo")
					return true;
			}
			return false;
		}

		public String getSalto()
		{
			// Se il comando è tipo 'Salta a Griglia: String Cell' o tipo 'Salta a Struttura: String Cell' restituisce String - altrimenti il nome del comando
			foreach (List<string> comando in this.comandi)
			{
				// Only the first univoci command counts; the result is an empty string when there
				// is none.
				if(comando != null)
					if (comando.Count > 0 && Comandi.univoci.Contains(comando[0]))
					{
						if (comando[0] == "Salta a Struttura" || comando[0] == "Salta a Griglia")
							return comando[1];

						return comando[0];
					}
			}
			return "";
		}

		public void rimpiazzaSalto(List<String> comando)
		{
            // Replaces the first univoci command with comando, or removes it when comando is null,
            // then stops.
            for (int i = 0; i < this.comandi.Count; i++)
            {
                if (this.comandi[i] != null)
                {
                    if (this.comandi[i].Count > 0 && Comandi.univoci.Contains(this.comandi[i][0]))
                    {
                        if (comando != null)
                            this.comandi[i] = comando;
                        else
                            this.comandi.RemoveAt(i);

                        break;
                    }

                    if (Comandi.univoci.Contains(this.comandi[i][0]))
                    {
                        this.comandi[i] = comando;
                        return;
                    }
                }
            }
		}

		/// <summary>
		/// True if any command is Riproduci Suono, or Leggi Testo with third element Registrazione.
		/// Exceptions from one command are swallowed and the scan goes on.
		/// </summary>
		public bool haSuoni()
		{
			foreach (List<string> comando in this.comandi)
			{
				if (comando != null)
				{
					try
					{
						if (comando.Count > 0 && (comando[0] == "Riproduci Suono" ||
                            (comando[0] == "Leggi Testo" && comando.Count > 2 && comando[2] == "Registrazione")))
						{
							return true;
						}
					}
					catch
					{

					}
				}
			}
			return false;
		}

		/// <summary>
		/// True for any Riproduci Suono or Leggi Testo command, whatever its kind.
		/// </summary>
		public bool haComandoLettura()
		{
			foreach (List<string> comando in this.comandi)
			{
				if (comando != null)
				{
					try
					{
						if (comando.Count > 0 && (comando[0] == "Riproduci Suono" || comando[0] == "Leggi Testo"))
						{
							return true;
						}
					}
					catch
					{

					}
				}
			}
			return false;
		}

		/// <summary>
		/// Collects element 1 of every command that haSuoni would match, in list order, duplicates
		/// included.
		/// </summary>
		public List<String> GetNomiSuoni()
		{
			List<String> comandi = new List<string>();

			foreach (List<string> comando in this.comandi)
			{
				if (comando != null)
				{
					try
					{
						if (comando.Count > 0 && (comando[0] == "Riproduci Suono" ||
                            (comando[0] == "Leggi Testo" && comando.Count > 2 && comando[2] == "Registrazione")))
						{
							comandi.Add(comando[1]);
						}
					}
					catch
					{

					}
				}
			}
			return comandi;
		}

		/// <summary>
		/// True if any command is Pausa Lettura, Riprendi Lettura or Stop Lettura.
		/// </summary>
		public bool haPausaLettura()
		{
			foreach (List<string> comando in this.comandi)
			{
				if (comando != null)
				{
					try
					{
						if (comando.Count > 0 && (comando[0] == "Pausa Lettura" || comando[0] == "Riprendi Lettura" || comando[0] == "Stop Lettura"))
						{
							return true;
						}
					}
					catch
					{

					}
				}
			}
			return false;
		}

		/// <summary>
		/// The parameter order (Hide, Sel, Scan) differs from the order of the assignments; the
		/// view is invalidated afterwards so the badges and alpha update.
		/// </summary>
		public void changeStatus(bool Hide, bool Sel, bool Scan)
		{
			this.selezionabile = Sel;
			this.scansionabile = Scan;
			this.nascosta = Hide;

			Invalidate();
		}

		/// <summary>
		/// Salva la cella nella directory temporanea della griglia
		/// </summary>
		/// <param name="nomeGriglia">Nome della griglia</param>
		/// <returns>True se salvato correttamente</returns>
		public bool SaveTmp(String nomeGriglia)
		{
			// Only a cell whose serializable form is Normal saves. Other types fail the cast
			// below, which is caught, logged through SaveError, and gives false.
			Cell tmpCell = this.toSerializableTmp();

			String Dir = "Griglie/" + nomeGriglia + "/Cells"; // default comunicator directory
			try
			{
				Java.IO.File file = new Java.IO.File(GrigliaUtils.pathStrutture + "/" + Dir);
				// Creates the Cells directory if needed, then replaces any earlier tmp.dcll before
				// CryptedSerializator writes the new one.
				file.Mkdirs();

				if (System.IO.File.Exists(GrigliaUtils.pathStrutture + "/" + Dir + "/tmp" + ".dcll"))
				{
					System.IO.File.Delete(GrigliaUtils.pathStrutture + "/" + Dir + "/tmp" + ".dcll");	
				}
				CryptedSerializator.Serialize(GrigliaUtils.pathStrutture + "/" + Dir + "/tmp" + ".dcll", (Normal)tmpCell);

				return true;
			}
			catch(Exception e)
			{
				DialogUtils.SaveError(this.GetType().ToString(), e.Message + " \n" + e.Data);
			}
			return false;
		}

		/// <summary>
		/// Carica la cella temporanea nella griglia
		/// </summary>
		/// <param name="nomeGriglia">Nome della griglia</param>
		/// <returns>True se caricato con successo</returns>
		public bool LoadTmp(String nomeGriglia)
		{
			String Dir = "Griglie/" + nomeGriglia + "/Cells"; // default comunicator directory
			String path = GrigliaUtils.pathStrutture + "/" + Dir + "/tmp" + ".dcll";
			
			System.Console.WriteLine("Trying to load tmpCell in " + path);
			try
			{
				if (System.IO.File.Exists(path))
				{
					System.Console.WriteLine("File exists");
					Normal loadCell = CryptedSerializator.Deserialize<Normal>(path);
					System.Console.WriteLine("Serializing successful");

					this.cloneByCellaTmp(loadCell, nomeGriglia);
					System.Console.WriteLine("This was cloned");

					System.IO.Directory.Delete(GrigliaUtils.pathStrutture + "/" + Dir, true);
					System.Console.WriteLine("Directory tmp deleted");
					
					return true;
				}

				return false;
			}
			catch
			{
				return false;
			}
		}

		#endregion
	}
}
