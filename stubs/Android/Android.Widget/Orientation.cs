// Stand-in for Android.Widget.Orientation (Mono.Android): LinearLayout orientation (real values).
namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }
}
