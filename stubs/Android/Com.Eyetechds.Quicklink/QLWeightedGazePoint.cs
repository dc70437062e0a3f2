// Stand-in for Com.Eyetechds.Quicklink.QLWeightedGazePoint (EyeTech QuickLink SDK binding): gaze point in percent of the screen.
namespace Com.Eyetechds.Quicklink
{
    public class QLWeightedGazePoint : Java.Lang.Object
    {
        public bool Valid { get; set; }

        public float X { get; set; }

        public float Y { get; set; }
    }
}
