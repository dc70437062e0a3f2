// Stand-in for Android.Views.InputMethods.InputMethodManager (Mono.Android): the soft keyboard. The
// stand-in device shows no keyboard; requests to show or hide it are recorded in IsSoftInputShown.
namespace Android.Views.InputMethods
{
    public sealed class InputMethodManager : Java.Lang.Object
    {
        static readonly InputMethodManager device = new InputMethodManager();

        InputMethodManager() { }

        /// <summary>Whether the app last asked to show (true) or hide (false) the soft keyboard.</summary>
        public bool IsSoftInputShown { get; private set; }

        public static InputMethodManager FromContext(Android.Content.Context context) => device;

        public bool ShowSoftInput(View view, ShowFlags flags) { IsSoftInputShown = true; return true; }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) { IsSoftInputShown = false; return true; }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { IsSoftInputShown = !IsSoftInputShown; }

        /// <summary>The system's keyboard picker; the stand-in device has one keyboard, so nothing is shown.</summary>
        public void ShowInputMethodPicker() { }
    }
}
