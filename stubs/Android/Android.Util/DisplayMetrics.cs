// Stand-in for Android.Util.DisplayMetrics (Mono.Android): the screen's size and density. The
// stand-in device is a landscape 10-inch tablet: 1280x800 pixels at 160 dpi (density 1).
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>The stand-in device's screen.</summary>
        internal static readonly DisplayMetrics Device = new DisplayMetrics { WidthPixels = 1280, HeightPixels = 800, DensityDpi = DisplayMetricsDensity.Medium, Density = 1f };

        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public DisplayMetricsDensity DensityDpi { get; set; }
        public float Density { get; set; }

        public void SetTo(DisplayMetrics o)
        {
            WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; DensityDpi = o.DensityDpi; Density = o.Density;
        }
    }
}
