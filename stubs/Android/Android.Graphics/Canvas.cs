// Stand-in for Android.Graphics.Canvas (Mono.Android): draws into a Bitmap, handed on to SkiaSharp's SKCanvas.
// A Canvas made without a bitmap draws into nothing, as on Android.
using System;
using SkiaSharp;

namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object
    {
        private SKCanvas sk;
        private Bitmap bitmap;

        public Canvas() { sk = new SKNoDrawCanvas(0, 0); }
        public Canvas(Bitmap bitmap) { SetBitmap(bitmap); }

        public void SetBitmap(Bitmap bitmap)
        {
            sk?.Dispose();
            this.bitmap = bitmap;
            sk = bitmap == null ? new SKNoDrawCanvas(0, 0) : new SKCanvas(bitmap.Pixels("Canvas"));
        }

        public int Width => bitmap?.Width ?? 0;
        public int Height => bitmap?.Height ?? 0;

        private static SKPaint P(Paint paint) => (paint ?? new Paint()).ToSkPaint();

        public int Save() => sk.Save();
        public void Restore() => sk.Restore();
        public void RestoreToCount(int count) => sk.RestoreToCount(count);
        public void Translate(float dx, float dy) => sk.Translate(dx, dy);
        public void Scale(float sx, float sy) => sk.Scale(sx, sy);

        public bool ClipRect(float left, float top, float right, float bottom) { sk.ClipRect(new SKRect(left, top, right, bottom)); return !sk.LocalClipBounds.IsEmpty; }
        public bool ClipRect(Rect r) => ClipRect((float)r.Left, r.Top, r.Right, r.Bottom);
        public bool ClipPath(Path path) { sk.ClipPath(path.SK, SKClipOperation.Intersect, true); return !sk.LocalClipBounds.IsEmpty; }

        public void DrawColor(Color color) => sk.DrawColor(new SKColor((uint)color.ToArgb()), SKBlendMode.SrcOver);
        public void DrawRGB(int r, int g, int b) => DrawColor(new Color(r, g, b));

        public void DrawRect(float left, float top, float right, float bottom, Paint paint) { using (var p = P(paint)) sk.DrawRect(new SKRect(left, top, right, bottom), p); }
        public void DrawRect(Rect r, Paint paint) => DrawRect(r.Left, r.Top, r.Right, r.Bottom, paint);
        public void DrawOval(RectF oval, Paint paint) { using (var p = P(paint)) sk.DrawOval(oval.ToSk(), p); }
        public void DrawCircle(float cx, float cy, float radius, Paint paint) { using (var p = P(paint)) sk.DrawCircle(cx, cy, radius, p); }
        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { using (var p = P(paint)) sk.DrawLine(startX, startY, stopX, stopY, p); }
        // pts holds x, y pairs.
        public void DrawPoints(float[] pts, Paint paint)
        {
            var points = new SKPoint[pts.Length / 2];
            for (int i = 0; i < points.Length; i++) points[i] = new SKPoint(pts[2 * i], pts[2 * i + 1]);
            using (var p = P(paint)) sk.DrawPoints(SKPointMode.Points, points, p);
        }

        public void DrawPath(Path path, Paint paint) { using (var p = P(paint)) sk.DrawPath(path.SK, p); }

        // The text's baseline is at y; x is its left, centre or right by the paint's TextAlign.
        public void DrawText(string text, float x, float y, Paint paint)
        {
            if (string.IsNullOrEmpty(text)) return;
            paint = paint ?? new Paint();
            using (var font = paint.ToSkFont())
            using (var p = paint.ToSkPaint())
            {
                var align = paint.TextAlign == Paint.Align.Center ? SKTextAlign.Center : paint.TextAlign == Paint.Align.Right ? SKTextAlign.Right : SKTextAlign.Left;
                sk.DrawText(text, x, y, align, font, p);
                if (paint.UnderlineText || paint.StrikeThruText)
                {
                    float w = font.MeasureText(text, p);
                    float left = align == SKTextAlign.Center ? x - w / 2 : align == SKTextAlign.Right ? x - w : x;
                    float thick = Math.Max(1f, paint.TextSize / 18f);
                    p.Style = SKPaintStyle.Fill;
                    if (paint.UnderlineText) sk.DrawRect(new SKRect(left, y + paint.TextSize / 9f, left + w, y + paint.TextSize / 9f + thick), p);
                    if (paint.StrikeThruText) sk.DrawRect(new SKRect(left, y - paint.TextSize * 0.28f, left + w, y - paint.TextSize * 0.28f + thick), p);
                }
            }
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            using (var p = P(paint)) sk.DrawBitmap(bitmap.Pixels("Canvas"), left, top, p);
        }

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
            sk.Save();
            var m = matrix.SK;
            sk.Concat(in m);
            using (var p = P(paint)) sk.DrawBitmap(bitmap.Pixels("Canvas"), 0, 0, p);
            sk.Restore();
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
        {
            var s = src == null ? new SKRect(0, 0, bitmap.Width, bitmap.Height) : new SKRect(src.Left, src.Top, src.Right, src.Bottom);
            // Sampling is always linear here, whereas on Android it is bilinear only when the
            // paint has FilterBitmap set.
            using (var p = P(paint))
            using (var image = SKImage.FromBitmap(bitmap.Pixels("Canvas")))
                sk.DrawImage(image, s, dst.ToSk(), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None), p);
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) => DrawBitmap(bitmap, src, new RectF(dst), paint);

        protected override void Dispose(bool disposing)
        {
            if (disposing) { sk?.Flush(); }
            base.Dispose(disposing);
        }
    }
}
