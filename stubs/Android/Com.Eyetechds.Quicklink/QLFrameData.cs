// Stand-in for Com.Eyetechds.Quicklink.QLFrameData (EyeTech QuickLink SDK binding): one camera frame and its gaze point.
namespace Com.Eyetechds.Quicklink
{
    public class QLFrameData : Java.Lang.Object
    {
        public QLImageData ImageData { get; set; }

        public QLWeightedGazePoint WeightedGazePoint { get; set; }

        public QLEyeData LeftEye { get; set; } = new QLEyeData();

        public QLEyeData RightEye { get; set; } = new QLEyeData();

        public float Focus { get; set; }
    }
}
