/*
 * Receives USB device attach and detach broadcasts in the HOME category and reads the affected
 * UsbDevice from the intent.
 */
using Android.Hardware.Usb;
using Android.App;
using Android.Content;
using Android.Content.Res;

namespace DraveBex
{
	[BroadcastReceiver]
	[IntentFilter(new[] { UsbManager.ActionUsbDeviceAttached, UsbManager.ActionUsbDeviceDetached}, Categories = new[] { "android.intent.category.HOME" })]

	public class UsbBroadcastReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			// The extra is read under the key "device" and cast to UsbDevice; it is not used after
			// this line.
			var usbDevice = (UsbDevice)intent.GetParcelableExtra("device");
		}
	}
}
