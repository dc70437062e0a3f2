// Stand-in for Android.Hardware.Usb.UsbManager (Mono.Android): the USB broadcast actions. No USB device is ever attached.
namespace Android.Hardware.Usb
{
    public class UsbManager : Java.Lang.Object
    {
        public const string ActionUsbDeviceAttached = "android.hardware.usb.action.USB_DEVICE_ATTACHED";
        public const string ActionUsbDeviceDetached = "android.hardware.usb.action.USB_DEVICE_DETACHED";
    }
}
