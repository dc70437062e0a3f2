// Stand-in for Com.Eyetechds.Quicklink.QLDeviceInfo (EyeTech QuickLink SDK binding): model, serial and firmware of a device.
namespace Com.Eyetechds.Quicklink
{
    public class QLDeviceInfo : Java.Lang.Object
    {
        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
        public string FirmwareVersion { get; set; }

        public int SensorWidth { get; set; }

        public int SensorHeight { get; set; }
    }
}
