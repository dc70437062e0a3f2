// Stand-in for Android.Widget.ScrollState (Mono.Android): a list's scroll state (real values).
namespace Android.Widget
{
    public enum ScrollState
    {
        Idle = 0,
        TouchScroll = 1,
        Fling = 2,
    }
}
