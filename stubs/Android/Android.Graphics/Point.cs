// Stand-in for Android.Graphics.Point (Mono.Android): an integer x, y pair.
namespace Android.Graphics
{
    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;

        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }

        public override bool Equals(object obj) => obj is Point p && p.X == X && p.Y == Y;
        public override int GetHashCode() => X * 31 + Y;
        public override string ToString() => "Point(" + X + ", " + Y + ")";
    }
}
