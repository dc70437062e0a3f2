// Stand-in for Android.Views.Animations.Animation (Mono.Android). The project imports
// Android.Views.Animations but calls none of its types; this class (no members) is here so that the
// namespace exists, as in Mono.Android.
namespace Android.Views.Animations
{
    public abstract class Animation : Java.Lang.Object
    {
    }
}
