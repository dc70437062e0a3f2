// Stand-in for Android.Net.ConnectivityManager (Mono.Android): the device's network state. The
// stand-in device is offline (no active network), or, with DIALOGO_NETWORK set, connected to a Wi-Fi network.
namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo => Android.App.StandIn.Network == null ? null
            : new NetworkInfo { IsConnected = true, IsConnectedOrConnecting = true, Type = ConnectivityType.Wifi };
    }
}
