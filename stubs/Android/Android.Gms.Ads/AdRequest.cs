// Stand-in for Android.Gms.Ads.AdRequest (Google Mobile Ads): an ad request; ads here load nothing, so its options are not kept.
namespace Android.Gms.Ads
{
    public class AdRequest : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                return this;
            }

            public AdRequest Build() => new AdRequest();
        }
    }
}
