// Stand-in for Android.Gestures.Gesture (Mono.Android). The project imports Android.Gestures but calls none of
// its types; this class (no members) is here so that the namespace exists, as in Mono.Android.
namespace Android.Gestures
{
    public class Gesture : Java.Lang.Object
    {
    }
}
