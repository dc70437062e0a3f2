// Stand-in for Com.Eyetechds.Quicklink.QLIndicatorType (EyeTech QuickLink SDK binding): which indicator (0 = left, 1 = right).
namespace Com.Eyetechds.Quicklink
{
    public class QLIndicatorType : Java.Lang.Object
    {
        int value;

        public int Get() => value;

        public void Set(int value) { this.value = value; }
    }
}
