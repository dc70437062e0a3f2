// Stand-in for Android.Gms.Ads.AdView (Google Mobile Ads): a banner view; ads here load nothing, so it stays empty.
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }

        public string AdUnitId { get; set; }

        public AdSize AdSize { get; set; }

        /// <summary>No ad is served.</summary>
        public void LoadAd(AdRequest adRequest) { }
    }
}
