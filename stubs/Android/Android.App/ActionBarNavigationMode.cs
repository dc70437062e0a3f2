// Stand-in for Android.App.ActionBarNavigationMode (Mono.Android): action bar navigation modes (real values).
namespace Android.App
{
    public enum ActionBarNavigationMode
    {
        Standard = 0,
        List = 1,
        Tabs = 2,
    }
}
