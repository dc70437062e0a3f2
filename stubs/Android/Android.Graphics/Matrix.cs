// Stand-in for Android.Graphics.Matrix (Mono.Android): a 3x3 transform, handed on to SkiaSharp's SKMatrix.
using SkiaSharp;

namespace Android.Graphics
{
    public class Matrix : Java.Lang.Object
    {
        internal SKMatrix SK = SKMatrix.Identity;

        public Matrix() { }

        public bool IsIdentity => SK.IsIdentity;
        public void Reset() { SK = SKMatrix.Identity; }
        public bool PostTranslate(float dx, float dy) { SK = SK.PostConcat(SKMatrix.CreateTranslation(dx, dy)); return true; }
        public bool PostScale(float sx, float sy) { SK = SK.PostConcat(SKMatrix.CreateScale(sx, sy)); return true; }
    }
}
