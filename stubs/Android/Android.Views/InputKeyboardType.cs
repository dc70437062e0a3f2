// Stand-in for Android.Views.InputKeyboardType (Mono.Android): kinds of keyboard (real values).
namespace Android.Views
{
    public enum InputKeyboardType
    {
        None = 0,
        NonAlphabetic = 1,
        Alphabetic = 2,
    }
}
