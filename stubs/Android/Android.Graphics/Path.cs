// Stand-in for Android.Graphics.Path (Mono.Android): a geometric path, handed on to SkiaSharp's SKPath.
using SkiaSharp;

namespace Android.Graphics
{
    public class Path : Java.Lang.Object
    {
        public enum Direction { Cw = 0, Ccw = 1 }

        internal SKPath SK { get; private set; } = new SKPath();

        public Path() { }

        public void Reset() => SK.Reset();
        public void MoveTo(float x, float y) => SK.MoveTo(x, y);
        public void LineTo(float x, float y) => SK.LineTo(x, y);

        // Moves the path's last point (or starts the path there when it is empty).
        public void SetLastPoint(float dx, float dy)
        {
            int n = SK.PointCount;
            if (n == 0) SK.MoveTo(dx, dy);
            else
            {
                var pts = SK.Points;
                var points = new System.Collections.Generic.List<SKPoint>(pts);
                points[n - 1] = new SKPoint(dx, dy);
                Rebuild(points);
            }
        }

        private void Rebuild(System.Collections.Generic.List<SKPoint> newPoints)
        {
            var rebuilt = new SKPath { FillType = SK.FillType };
            int i = 0;
            using (var it = SK.CreateRawIterator())
            {
                var p = new SKPoint[4];
                SKPathVerb verb;
                while ((verb = it.Next(p)) != SKPathVerb.Done)
                {
                    switch (verb)
                    {
                        case SKPathVerb.Move: rebuilt.MoveTo(newPoints[i]); i += 1; break;
                        case SKPathVerb.Line: rebuilt.LineTo(newPoints[i]); i += 1; break;
                        case SKPathVerb.Quad: rebuilt.QuadTo(newPoints[i], newPoints[i + 1]); i += 2; break;
                        case SKPathVerb.Conic: rebuilt.ConicTo(newPoints[i], newPoints[i + 1], it.ConicWeight()); i += 2; break;
                        case SKPathVerb.Cubic: rebuilt.CubicTo(newPoints[i], newPoints[i + 1], newPoints[i + 2]); i += 3; break;
                        case SKPathVerb.Close: rebuilt.Close(); break;
                    }
                }
            }
            SK.Dispose();
            SK = rebuilt;
        }
        public void QuadTo(float x1, float y1, float x2, float y2) => SK.QuadTo(x1, y1, x2, y2);
        public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3) => SK.CubicTo(x1, y1, x2, y2, x3, y3);
        public void Close() => SK.Close();
        public void ArcTo(RectF oval, float startAngle, float sweepAngle) => SK.ArcTo(oval.ToSk(), startAngle, sweepAngle, false);
        public void AddRect(RectF rect, Direction dir) => SK.AddRect(rect.ToSk(), Dir(dir));
        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => SK.AddRoundRect(rect.ToSk(), rx, ry, Dir(dir));
        public void AddOval(RectF oval, Direction dir) => SK.AddOval(oval.ToSk(), Dir(dir));

        private static SKPathDirection Dir(Direction d) => d == Direction.Ccw ? SKPathDirection.CounterClockwise : SKPathDirection.Clockwise;
    }
}
