// Stand-in for Android.Gms.Ads.InterstitialAd (Google Mobile Ads): a full-screen ad; ads here load nothing,
// so it never becomes loaded and Show does nothing.
using Android.Content;

namespace Android.Gms.Ads
{
    public class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context) { Context = context; }

        public Context Context { get; }

        public string AdUnitId { get; set; }

        public AdListener AdListener { get; set; }

        public bool IsLoaded => false;

        public bool IsLoading => false;

        /// <summary>No ad is served.</summary>
        public void LoadAd(AdRequest adRequest) { }

        /// <summary>Shows the ad when one is loaded; none ever is.</summary>
        public void Show() { }
    }
}
