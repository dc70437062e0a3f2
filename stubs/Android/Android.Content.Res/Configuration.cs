// Stand-in for Android.Content.Res.Configuration (Mono.Android): the device configuration.
// The stand-in device has no hardware keyboard; its locale is the machine's.
namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;

        public HardKeyboardHidden HardKeyboardHidden { get; set; } = HardKeyboardHidden.Yes;
    }
}
