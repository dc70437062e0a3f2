// Stand-in for Com.Eyetechds.Quicklink.QLIndicatorMode (EyeTech QuickLink SDK binding): how an indicator shows (0 = off, 1 = on...).
namespace Com.Eyetechds.Quicklink
{
    public class QLIndicatorMode : Java.Lang.Object
    {
        int value;

        public int Get() => value;

        public void Set(int value) { this.value = value; }
    }
}
