// Stand-in for Android.Views.ViewStates (Mono.Android): view visibility (real values).
namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }
}
