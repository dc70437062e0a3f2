// Stand-in for Android.Views.Accessibility.AccessibilityManager (Mono.Android). The project imports
// Android.Views.Accessibility but calls none of its types; this class (no members) is here so that the
// namespace exists, as in Mono.Android.
namespace Android.Views.Accessibility
{
    public sealed class AccessibilityManager : Java.Lang.Object
    {
    }
}
