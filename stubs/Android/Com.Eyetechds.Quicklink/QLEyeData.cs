// Stand-in for Com.Eyetechds.Quicklink.QLEyeData (EyeTech QuickLink SDK binding): what a frame tells of one eye.
namespace Com.Eyetechds.Quicklink
{
    public class QLEyeData : Java.Lang.Object
    {
        public bool Found { get; set; }

        public bool Calibrated { get; set; }

        public QLXYPairFloat Pupil { get; set; } = new QLXYPairFloat();
    }
}
