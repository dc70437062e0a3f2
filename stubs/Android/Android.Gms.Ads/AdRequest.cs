// Stand-in for Android.Gms.Ads.AdRequest (Google Mobile Ads): the options of an ad request.
namespace Android.Gms.Ads
{
    public class AdRequest : Java.Lang.Object
    {
        public bool ChildDirected { get; private set; }

        public class Builder : Java.Lang.Object
        {
            bool childDirected;

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                childDirected = tagForChildDirectedTreatment;
                return this;
            }

            public AdRequest Build() => new AdRequest { ChildDirected = childDirected };
        }
    }
}
