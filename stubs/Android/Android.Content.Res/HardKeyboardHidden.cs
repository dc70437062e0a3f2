// Stand-in for Android.Content.Res.HardKeyboardHidden (Mono.Android): Configuration.hardKeyboardHidden values.
namespace Android.Content.Res
{
    public enum HardKeyboardHidden
    {
        Undefined = 0,
        No = 1,
        Yes = 2,
    }
}
