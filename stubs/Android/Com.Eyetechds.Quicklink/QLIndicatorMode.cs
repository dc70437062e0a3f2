// Stand-in for Com.Eyetechds.Quicklink.QLIndicatorMode (EyeTech QuickLink SDK binding): how an indicator shows (0 = off, 1 = on...).
namespace Com.Eyetechds.Quicklink
{
    public class QLIndicatorMode : Java.Lang.Object
    {
        int value;

        public int Get() => value;

        public void Set(int value) { this.value = value; }

        public override bool Equals(object obj) => obj is QLIndicatorMode m && m.value == value;

        public override int GetHashCode() => value;

        public override string ToString() => value.ToString();
    }
}
