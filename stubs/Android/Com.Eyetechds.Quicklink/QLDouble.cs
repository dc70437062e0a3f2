// Stand-in for Com.Eyetechds.Quicklink.QLDouble (EyeTech QuickLink SDK binding): a double passed by reference.
namespace Com.Eyetechds.Quicklink
{
    public class QLDouble : Java.Lang.Object
    {
        double value;

        public QLDouble() { }

        public QLDouble(double value) { this.value = value; }

        public double Get() => value;

        public void Set(double value) { this.value = value; }

        public override bool Equals(object obj) => obj is QLDouble q ? q.value == value : obj is double d && d == value;

        public override int GetHashCode() => value.GetHashCode();

        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
