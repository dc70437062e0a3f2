// Stand-in for Android.Net.Wifi.P2p.WifiP2pManager (Mono.Android): Wi-Fi Direct. The stand-in
// device has no Wi-Fi Direct peers.
namespace Android.Net.Wifi.P2p
{
    public class WifiP2pManager : Java.Lang.Object
    {
        public class Channel : Java.Lang.Object
        {
        }

        public interface IPeerListListener
        {
        }
    }
}
