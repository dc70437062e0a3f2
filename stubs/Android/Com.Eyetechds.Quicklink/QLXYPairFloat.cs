// Stand-in for Com.Eyetechds.Quicklink.QLXYPairFloat (EyeTech QuickLink SDK binding): a point in camera pixels.
namespace Com.Eyetechds.Quicklink
{
    public class QLXYPairFloat : Java.Lang.Object
    {
        public float X { get; set; }

        public float Y { get; set; }
    }
}
