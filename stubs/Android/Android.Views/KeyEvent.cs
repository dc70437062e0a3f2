// Stand-in for Android.Views.KeyEvent (Mono.Android): a key press or release.
namespace Android.Views
{
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }

        public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat)
        {
            DownTime = downTime; EventTime = eventTime; Action = action; KeyCode = code;
        }

        public static int MaxKeyCode => 288;

        public long DownTime { get; }
        public long EventTime { get; }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }

        /// <summary>The device the key came from; the stand-in device's keys come from its built-in keyboard.</summary>
        public InputDevice Device => InputDevice.GetDevice(InputDevice.BuiltInKeyboardId);
    }
}
