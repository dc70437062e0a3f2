using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Widget;
using Java.IO;
using System.Linq;

namespace Base
{
    /// <summary>
    /// Draws an optional background image or gif behind its cells. When anteprima is true it also
    /// draws a preview border.
    /// </summary>
    public class GrigliaView : RelativeLayout
    {
        //è uno "sfondo" se è false, caso contrario è una mini anteprima di griglia
        public bool anteprima;

        private int sfondox, sfondoy, padx, pady;

        private BitmapFactory.Options options;
        private Paint paint;

        private int imgw, imgh;
        private int dimFx, dimFy;
        public bool prepared = false;

        public string sfondoPath = ""; // il percorso dello sfondo, se != "" -> sfondo presente

        public bool primoDisegno = true;

        public bool estendi = false, mantieniProporzioni = false;

        public Color backColor1 = Color.White;
        private Rect sfondoRect = new Rect();

        // comandi da eseguire, nel caso di griglia
        public List<string> comando;

        public int IdCellaCorrispondente = -1; // se è una griglia di struttura rappresenta l'id della cella che la contiene, nel caso di sfondo sarà -1

        private Movie gif = null;

        //Per la struttura
        public bool Loaded = true;
        
        // COSTRUTTORI

        public GrigliaView(Context context) : base(context)
        {
            Initialize();
        }

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java object. Initialize is not run
        /// here.
        /// </summary>
        public GrigliaView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            
        }

        public GrigliaView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public GrigliaView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            IdCellaCorrispondente = -1;
            anteprima = false;
            sfondoPath = "";
            primoDisegno = true;
            
            sfondox = 0;
            sfondoy = 0;

            options = new BitmapFactory.Options();
            // With bounds-only decoding, the DecodeFile call in OnDraw fills OutWidth and
            // OutHeight without loading pixels.
            options.InJustDecodeBounds = true;
            
            paint = new Paint();

            // The fields were reset just above, so the plain background colour is what gets set
            // here.
            if (!anteprima && (sfondoPath == null || sfondoPath == ""))
                SetBackgroundColor(backColor1);
            else
                SetBackgroundResource(Resource.Drawable.logo_dialog_trasparente);
        }

        // METODI

        // Metodo getter per salto
        public string getSalto()
        {
            if (comando != null && comando.Count > 0)
            {
                // For jump commands the second entry is the target name, so such a command must
                // have at least two entries.
                if (comando[0] == "Salta a Griglia" || comando[0] == "Salta a Struttura") return comando[1]; // nel caso di Salta a Griglia ritorna il nome della griglia a cui saltare, in modo da riconoscere la griglia nella struttura
                else return comando[0]; // in caso di Visualizza Risultato ritorna Visualizza Risultato
            }
            else return "";
        }

        /// <summary>
        /// Crea il gif corrente, lo pone nel rettangolo di riferimento e restituisce true se è un gif, false altrimenti
        /// </summary>
        public bool DrawGif(Canvas canvas, Rect referenceRect)
        {
            if (DialogUtils.GetEstensione(sfondoPath) == "gif")
            {
                // The Movie is decoded once and then cached in gif for every later draw.
                if (gif == null)
                    gif = GifUtility.getMovieGif(sfondoPath);
            }

            if (gif != null)
            {
                try
                {
                    // Time is fixed at 0, so the first frame is always the one drawn.
                    gif.SetTime(0);

                    using (Bitmap bImage = GifUtility.GetGifFrame(gif))
                    {
                        Canvas imageCanvas = new Canvas(bImage);
                        gif.Draw(imageCanvas, 0, 0);

                        sfondoRect.Set(referenceRect.Left, referenceRect.Top, referenceRect.Right, referenceRect.Bottom);

                        canvas.DrawBitmap(bImage, null, sfondoRect, null);
                        bImage.Dispose();
                    }
                }
                catch
                {

                }

                // Returns true whenever a Movie is cached, even if drawing threw, so OnDraw does
                // not fall back to a bitmap.
                return true;
            }
            else return false;
        }

        private bool SfondoExists()
        {
            
            try
            {
                if (System.IO.File.Exists(sfondoPath))
                    return true;
                        
                return false;
            }
            catch
            {
                // After an exception the path is cleared, so later draws skip the background
                // entirely.
                sfondoPath = "";
                return false;
            }
                        
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // reset
            canvas.DrawColor(backColor1); // si può usare canvas.drawColor(int color) per disegnare un colore di sfondo

            if (sfondoPath != null && sfondoPath != "" && SfondoExists())
            {
                // se lo sfondo non è stato mai disegnato viene ridimensionato correttamente
                if (primoDisegno)
                {
                    // Sizing runs only on the first draw or after refresh(true). Later draws reuse
                    // sfondox and sfondoy.
                    BitmapFactory.DecodeFile(sfondoPath, options);

                    imgw = options.OutWidth;
                    imgh = options.OutHeight;

                    dimFx = LayoutParameters.Width;
                    dimFy = LayoutParameters.Height;

                    // un controllo finale per capire se l'immagine è troppo grande per il dispositivo, in quel caso viene ridimensionata in modo che sia grande quanto il dispositivo
                    if (imgw > LayoutParameters.Width || imgh > LayoutParameters.Height)
                    {
                        // Scales by the width ratio while keeping proportions. In a 1080x1920
                        // layout, a 2160x1000 image gives ratio 2 and becomes 1080x500.
                        if (imgw > LayoutParameters.Width)
                        {
                            float rap = (float)imgw / (float)LayoutParameters.Width;
                            dimFx = (int)(imgw / rap);
                            dimFy = (int)(imgh / rap);

                            // ma se va fuori dallo schermo ancora in altezza allora viene calcolata diversamente
                            if (dimFy > LayoutParameters.Height)
                            {
                                float rap2 = (float)imgh / (float)LayoutParameters.Height;
                                dimFx = (int)(imgw / rap2);
                                dimFy = (int)(imgh / rap2);
                            }
                                

                        }

                        // This also runs after the width branch. With a 1080x1920 layout and a
                        // 2160x3000 image, the width branch gives 1080x1500 and this branch gives
                        // 1382x1920. The width check then brings it back to 1080x1500.
                        if (imgh > LayoutParameters.Height)
                        {
                            float rap = (float)imgh / (float)LayoutParameters.Height;
                            dimFx = (int)(imgw / rap);
                            dimFy = (int)(imgh / rap);

                            // ma se va fuori dallo schermo ancora in larghezza allora viene calcolata diversamente
                            if (dimFx > LayoutParameters.Width)
                            {
                                float rap2 = (float)imgw / (float)LayoutParameters.Width;
                                dimFx = (int)(imgw / (float)rap2);
                                dimFy = (int)(imgh / (float)rap2);
                            }
                                
                        }
                    }
                    else // ma se invece andava bene allora li lasciamo così
                    {
                        // A smaller image keeps its natural size. It is only enlarged when estendi
                        // is set.
                        dimFx = imgw;
                        dimFy = imgh;
                    }

                    sfondox = dimFx;
                    sfondoy = dimFy;

                    primoDisegno = false;
                } // fine primo disegno

                // se deve essere centrato
                if (!estendi)
                {
                    // vengono calcolati i valori del padding dello sfondo
                    padx = (LayoutParameters.Width - sfondox) / 2;
                    // The padding is half the leftover space. A 1080x1500 image in a 1080x1920
                    // layout gives padx 0 and pady 210.
                    pady = (LayoutParameters.Height - sfondoy) / 2;

                    // viene creato il rettangolo con queste dimensioni
                    sfondoRect.Set(padx, pady, padx + sfondox, pady + sfondoy);
                }
                else // nel caso deve coprire tutta la griglia
                {
                    // non lo deve fare in maniera proporzionata
                    if (!mantieniProporzioni)
                        sfondoRect.Set(0, 0, Width, Height);
                    else
                    {
                        // The smaller scale fits the image inside the layout. A 540x500 image in
                        // 1080x1920 gives scales 2 and 3.84, so it becomes 1080x1000 with pady
                        // 460.
                        float scaleX = (float)LayoutParameters.Width / sfondox;
                        float scaleY = (float)LayoutParameters.Height / sfondoy;

                        float scale = Math.Min(scaleX, scaleY);

                        int newW = (int)(sfondox * scale);
                        int newH = (int)(sfondoy * scale);

                        // vengono calcolati i valori del padding dello sfondo
                        padx = (LayoutParameters.Width - newW) / 2;
                        pady = (LayoutParameters.Height - newH) / 2;

                        // Right and bottom mirror the padding. With an odd leftover, the rectangle
                        // is one pixel larger than newW or newH.
                        sfondoRect.Set(padx, pady, LayoutParameters.Width - padx, LayoutParameters.Height - pady);
                    }
                }

                if (!DrawGif(canvas, sfondoRect))
                {
                    // The file is decoded at dimFx x dimFy on every draw and then stretched into
                    // sfondoRect.
                    using (Bitmap s = BitmapHelpers.LoadAndResizeBitmap(sfondoPath, dimFx, dimFy))
                    {
                        // viene disegnato al suo interno con la larghezza e l'altezza inalterati, ma non traslati
                        if (s != null)
							canvas.DrawBitmap(s, null, sfondoRect, new Paint()); // leggero cambio, schermo nero se lo metto come variabile locale
                    }
                        
                }
                
            } // fine contenuto se il percorso dello sfondo è presente

            if (anteprima) // nel caso di anteprima per l'editor griglie
            {
                if (!Selected)
                {
                    paint.Color = Color.Black;
                    paint.StrokeWidth = 2;
                    paint.SetStyle(Paint.Style.Stroke);
                    // The 2 px stroke is inset by 1 px because strokes are centred on the
                    // rectangle edge, which keeps the border inside the view.
                    canvas.DrawRect(1, 1, LayoutParameters.Width - 1, LayoutParameters.Height - 1, paint);
                }
                else
                {
                    // The cast truncates, and an odd width is raised to even. This makes the
                    // mult/2 inset a whole pixel: 3 becomes 4, inset 2.
                    int mult = (int)(DialogUtils.rapportoDimensioni * 1);

                    if (mult % 2 != 0)
                        mult++;

                    paint.StrokeWidth = mult;
                    paint.SetStyle(Paint.Style.Stroke);
                    paint.Color = Color.Red;
                    canvas.DrawRect((float)mult / 2, (float)mult / 2, Width - (float)mult / 2, Height - (float)mult / 2, paint);
                }
            }
            
        }

        public void refresh(bool reload)
        {
            // Passing true recomputes the background size on the next draw. Passing false redraws
            // with the cached size.
            primoDisegno = reload;
            Invalidate();
        }

        // Metodo che crea le celle in base alle dimensioni e alle caratteristiche delle celle passate da JSON
        public List<CellaView> creaCelle(string nomeGriglia, List<Cell> celle, int colonne, int righe, Context ctx)
        {
            List<CellaView> celleViews = new List<CellaView>();

            // rapporti tra dimensioni di griglia e reali
            float widthRapp = (float)LayoutParameters.Width / colonne;
            // colonne and righe must be positive.
            float heightRapp = (float)LayoutParameters.Height / righe;

            // rispettivamente resto in x e resto in y, per sistemare i casini della truncate
            float widthRest = LayoutParameters.Width - (float)Math.Truncate(widthRapp) * colonne;
            float heightRest = LayoutParameters.Height - (float)Math.Truncate(heightRapp) * righe;

            // These are the pixels lost by truncating. For a width of 1010 and 4 columns,
            // widthRapp is 252.5 and both widthRest and widthOffsetAdd are 2. A cell spanning 1, 2
            // or 4 columns is then 252, 505 or 1010 wide.
            int widthOffsetAdd = (int)Math.Truncate((widthRapp - Math.Truncate(widthRapp)) * colonne);
            int heightOffsetAdd= (int)Math.Truncate((heightRapp - Math.Truncate(heightRapp)) * righe);

            foreach (Cell c in celle)
            {
                CellaView cella = c.SerializableCellaToCella(ctx, nomeGriglia);

                // dimensioni
                cella.LayoutParameters = new ViewGroup.LayoutParams(
                    (cella.Ultimo.X - cella.Primo.X + 1) * (int)Math.Truncate(widthRapp) + widthOffsetAdd * (cella.Ultimo.X - cella.Primo.X + 1)/colonne,
                    (cella.Ultimo.Y - cella.Primo.Y + 1) * (int)Math.Truncate(heightRapp) + heightOffsetAdd * (cella.Ultimo.Y - cella.Primo.Y + 1)/righe);

                // colore di selezione diverso
                cella.coloreSelezionata = Color.Red;

                // posizione x e y
                cella.SetX(cella.Primo.X * ((float)Math.Truncate(widthRapp) + widthRest / colonne));
                // Positions use the untruncated step (252 + 2/4). In the 1010/4 grid, column 2
                // starts at 505, right where a two-column cell from column 0 ends.
                cella.SetY(cella.Primo.Y * ((float)Math.Truncate(heightRapp) + heightRest / righe));

                celleViews.Add(cella);
            }

            return celleViews;
        }

        // Metodo che inserisce le celle all'interno della griglia
        public void inserisciCelle(List<CellaView> celleViews)
        {
            // Cells are added in list order, so where cells overlap, later ones are drawn above
            // earlier ones.
            foreach (CellaView cella in celleViews)
                AddView(cella);
        }

        public List<CellaView> inserisciCelle(string nomeGriglia, List<Cell> celle, int colonne, int righe, Context ctx)
        {
            List<CellaView> celleViews = creaCelle(nomeGriglia, celle, colonne, righe, ctx);

            foreach (CellaView cella in celleViews)
                AddView(cella);

            return celleViews;
        }
    }
}
