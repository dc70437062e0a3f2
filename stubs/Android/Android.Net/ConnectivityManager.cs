// Stand-in for Android.Net.ConnectivityManager (Mono.Android): the device's network state. The
// stand-in device has no network connection: there is no active network.
namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo => null;
    }
}
