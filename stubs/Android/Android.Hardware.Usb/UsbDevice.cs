// Stand-in for Android.Hardware.Usb.UsbDevice (Mono.Android): a USB device carried by the attach/detach broadcasts.
namespace Android.Hardware.Usb
{
    public class UsbDevice : Java.Lang.Object, Android.OS.IParcelable
    {
    }
}
