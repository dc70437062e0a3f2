// Stand-in for Android.Net.NetworkInfo (Mono.Android): the state of a network connection.
namespace Android.Net
{
    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; internal set; }
        public bool IsConnectedOrConnecting { get; internal set; }
        public ConnectivityType Type { get; internal set; }
    }
}
