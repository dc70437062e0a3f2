// Stand-in for Android.Views.StatusBarVisibility (Mono.Android): View.SystemUiVisibility's type (real values).
namespace Android.Views
{
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1,
    }
}
