// Stand-in for Android.Gms.Ads.AdSize (Google Mobile Ads): banner sizes in dp.
namespace Android.Gms.Ads
{
    public class AdSize : Java.Lang.Object
    {
        /// <summary>
        /// Width and height are dropped here. The Google class keeps them.
        /// </summary>
        public AdSize(int width, int height) { }

        public static AdSize FullBanner { get; } = new AdSize(468, 60);
    }
}
