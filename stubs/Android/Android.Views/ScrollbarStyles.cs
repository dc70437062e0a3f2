// Stand-in for Android.Views.ScrollbarStyles (Mono.Android): scroll bar styles (real values).
namespace Android.Views
{
    public enum ScrollbarStyles
    {
        InsideOverlay = 0,
        InsideInset = 16777216,
        OutsideOverlay = 33554432,
        OutsideInset = 50331648,
    }
}
