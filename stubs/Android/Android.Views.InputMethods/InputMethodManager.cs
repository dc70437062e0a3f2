// Stand-in for Android.Views.InputMethods.InputMethodManager (Mono.Android): the soft keyboard service.
// The stand-in device has one keyboard, so its keyboard picker shows nothing.
namespace Android.Views.InputMethods
{
    public sealed class InputMethodManager : Java.Lang.Object
    {
        static readonly InputMethodManager device = new InputMethodManager();

        InputMethodManager() { }

        public static InputMethodManager FromContext(Android.Content.Context context) => device;

        public void ShowInputMethodPicker() { }
    }
}
