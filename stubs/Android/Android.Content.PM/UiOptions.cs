// Stand-in for Android.Content.PM.UiOptions (Mono.Android): activity UI options (real values).
namespace Android.Content.PM
{
    public enum UiOptions
    {
        None = 0,
        SplitActionBarWhenNarrow = 1,
    }
}
