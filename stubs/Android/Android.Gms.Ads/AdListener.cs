// Stand-in for Android.Gms.Ads.AdListener (Google Mobile Ads): callbacks of an ad; ads here load nothing, so none is called.
namespace Android.Gms.Ads
{
    public class AdListener : Java.Lang.Object
    {
        public virtual void OnAdClosed() { }
    }
}
