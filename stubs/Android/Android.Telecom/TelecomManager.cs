// Stand-in for Android.Telecom.TelecomManager (Mono.Android). The project imports Android.Telecom but calls none of
// its types; this class (no members) is here so that the namespace exists, as in Mono.Android.
namespace Android.Telecom
{
    public class TelecomManager : Java.Lang.Object
    {
    }
}
