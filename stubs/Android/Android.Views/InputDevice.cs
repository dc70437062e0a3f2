// Stand-in for Android.Views.InputDevice (Mono.Android): input devices. The stand-in device has only
// its built-in keys (no external switch or keyboard is attached).
namespace Android.Views
{
    public sealed class InputDevice : Java.Lang.Object
    {
        internal const int BuiltInKeyboardId = 1;

        InputDevice(int id, string name) { Id = id; Name = name; }

        public int Id { get; }
        public string Name { get; }

        public InputKeyboardType KeyboardType => InputKeyboardType.NonAlphabetic;

        public bool IsVirtual => false;

        public static int[] GetDeviceIds() => new[] { BuiltInKeyboardId };

        public static InputDevice GetDevice(int id) => id == BuiltInKeyboardId ? new InputDevice(id, "gpio-keys") : null;
    }
}
