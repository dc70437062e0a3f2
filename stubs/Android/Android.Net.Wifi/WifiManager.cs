// Stand-in for Android.Net.Wifi.WifiManager (Mono.Android): the Wi-Fi service. As on Android 6 and
// later, the MAC address it reports is the fixed placeholder 02:00:00:00:00:00.
namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object
    {
        public WifiInfo ConnectionInfo { get; } = new WifiInfo();
    }
}
