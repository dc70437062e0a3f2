// Stand-in for Android.Views.Keycode (Mono.Android): key codes (real values).
namespace Android.Views
{
    public enum Keycode
    {
        Unknown = 0,
        Home = 3,
        Back = 4,
        VolumeUp = 24,
        VolumeDown = 25,
        Camera = 27,
        AppSwitch = 187,
    }
}
