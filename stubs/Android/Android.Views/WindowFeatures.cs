// Stand-in for Android.Views.WindowFeatures (Mono.Android): optional window features (real values).
namespace Android.Views
{
    public enum WindowFeatures
    {
        NoTitle = 1,
        ActionBar = 8,
    }
}
