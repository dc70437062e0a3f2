// Stand-in for Android.Graphics.ColorMatrixColorFilter (Mono.Android): a colour filter from a ColorMatrix.
using SkiaSharp;

namespace Android.Graphics
{
    public class ColorMatrixColorFilter : ColorFilter
    {
        private readonly float[] m = new float[20];

        public ColorMatrixColorFilter(ColorMatrix matrix) { System.Array.Copy(matrix.Array, m, 20); }

        internal override SKColorFilter ToSk()
        {
            // Skia takes the translation column in 0..1.
            var a = (float[])m.Clone();
            a[4] /= 255f; a[9] /= 255f; a[14] /= 255f; a[19] /= 255f;
            return SKColorFilter.CreateColorMatrix(a);
        }
    }
}
