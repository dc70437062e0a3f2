// Stand-in for Android.Graphics.PointF (Mono.Android): a float x, y pair.
namespace Android.Graphics
{
    public class PointF : Java.Lang.Object
    {
        public float X;
        public float Y;

        public PointF() { }
        public PointF(float x, float y) { X = x; Y = y; }

        public override bool Equals(object obj) => obj is PointF p && p.X == X && p.Y == Y;
        public override int GetHashCode() => X.GetHashCode() * 31 + Y.GetHashCode();
        public override string ToString() => "PointF(" + X + ", " + Y + ")";
    }
}
