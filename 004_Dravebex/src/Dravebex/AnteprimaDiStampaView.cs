/*
 * Draws a print preview of a grid on a white page: a title line at the top, then the grid image
 * scaled to fit the space left below it, and optionally turned grayscale. The constructor builds
 * the title and decodes the image only once. SetColorMode only changes a flag and asks for a
 * redraw. OnDraw recomputes all sizes from the canvas it receives, so the same drawing works on a
 * screen view or on any other canvas.
 */
using Android.App;
using Android.Graphics;
using Android.Views;

namespace DraveBex
{
    /// <summary>
    /// Anteprima di stampa (A4 verticale) di una griglia: titolo con struttura e griglia, sotto l'immagine della griglia.
    /// Viene disegnata anche sulle pagine del PDF (PrintGridAdapter).
    /// </summary>
    public class AnteprimaDiStampaView : View
    {
        public Bitmap bitmap;
        string titolo;
        bool scalaDiGrigi = false;

        public AnteprimaDiStampaView(Activity parent, string nomeStruttura, string nomeGrigliaOStruttura, string imgPath) : base(parent)
        {
            // When the structure name and the grid name are equal, the title shows the name once
            // instead of "X - X".
            titolo = nomeStruttura == nomeGrigliaOStruttura ? nomeStruttura : nomeStruttura + " - " + nomeGrigliaOStruttura;
            // If the file does not exist, bitmap stays null and OnDraw draws only the title.
            if (System.IO.File.Exists(imgPath))
                bitmap = BitmapFactory.DecodeFile(imgPath);
            SetBackgroundColor(Color.White);
        }

        public void SetColorMode(bool grayscale)
        {
            scalaDiGrigi = grayscale;
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            int larghezza = canvas.Width;
            int altezza = canvas.Height;
            // The margin is 5% of the width and the text size is 4% of it; for example, a width of
            // 1000 gives a margin of 50 and text 40 high.
            int margine = larghezza / 20;
            canvas.DrawColor(Color.White);

            Paint testo = new Paint();
            testo.Color = Color.Black;
            testo.TextSize = larghezza / 25f;
            testo.AntiAlias = true;
            canvas.DrawText(titolo, margine, margine + testo.TextSize, testo);

            if (bitmap == null)
                return;
            Paint immagine = new Paint();
            immagine.FilterBitmap = true;
            if (scalaDiGrigi)
            {
                ColorMatrix cm = new ColorMatrix();
                // A saturation of 0 maps every colour to its gray level.
                cm.SetSaturation(0);
                immagine.SetColorFilter(new ColorMatrixColorFilter(cm));
            }
            float spazioW = larghezza - margine * 2;
            // The height left for the image leaves out three margins (top, between the title and
            // the image, and bottom) plus the height of the title text.
            float spazioH = altezza - margine * 3 - testo.TextSize;
            // The smaller of the two ratios keeps the aspect ratio and fits both sides. For
            // example, a space of 900x800 and a bitmap of 1800x1000 gives min(0.5, 0.8) = 0.5, so
            // the image is drawn at 900x500.
            float scala = System.Math.Min(spazioW / bitmap.Width, spazioH / bitmap.Height);
            float top = margine * 2 + testo.TextSize;
            RectF dest = new RectF(margine, top, margine + bitmap.Width * scala, top + bitmap.Height * scala);
            canvas.DrawBitmap(bitmap, null, dest, immagine);
        }
    }
}
