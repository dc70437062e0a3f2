// Stand-in for Android.Views.Display (Mono.Android): the device's screen.
namespace Android.Views
{
    public class Display : Java.Lang.Object
    {
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics) { outMetrics.SetTo(Android.Util.DisplayMetrics.Device); }
    }
}
