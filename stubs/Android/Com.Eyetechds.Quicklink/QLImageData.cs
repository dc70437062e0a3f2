// Stand-in for Com.Eyetechds.Quicklink.QLImageData (EyeTech QuickLink SDK binding): the pixels of a camera frame.
namespace Com.Eyetechds.Quicklink
{
    public class QLImageData : Java.Lang.Object
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public Java.Nio.ByteBuffer PixelData { get; set; }

        /// <summary>How much the image was scaled down from the sensor (1 = full size).</summary>
        public float ScaleFactor { get; set; } = 1f;

        public int FrameNumber { get; set; }
    }
}
