// Stand-in for Com.Eyetechds.Quicklink.QLDeviceStatus (EyeTech QuickLink SDK binding): a device state (3 = started).
namespace Com.Eyetechds.Quicklink
{
    public class QLDeviceStatus : Java.Lang.Object
    {
        readonly int value;

        public QLDeviceStatus(int value)
        {
            this.value = value;
        }

        public int Get()
        {
            return value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
