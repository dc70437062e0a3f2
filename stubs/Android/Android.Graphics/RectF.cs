// Stand-in for Android.Graphics.RectF (Mono.Android): a float rectangle (left, top, right, bottom).
namespace Android.Graphics
{
    public class RectF : Java.Lang.Object
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RectF() { }
        public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
        public RectF(Rect r) { if (r != null) Set(r.Left, r.Top, r.Right, r.Bottom); }

        public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
        public float CenterX() => (Left + Right) * 0.5f;
        public float CenterY() => (Top + Bottom) * 0.5f;

        internal SkiaSharp.SKRect ToSk() => new SkiaSharp.SKRect(Left, Top, Right, Bottom);
    }
}
