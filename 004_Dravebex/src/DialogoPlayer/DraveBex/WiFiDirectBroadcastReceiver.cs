/*
 * Wi-Fi Direct broadcast receiver that keeps the manager, channel and LatoUtente activity passed
 * to its constructor. Its OnReceive ignores every broadcast.
 */
using Android.Content;
using Android.Net.Wifi.P2p;
using Android.Util;

namespace DraveBex
{
	public class WiFiDirectBroadcastReceiver : BroadcastReceiver
	{
		readonly WifiP2pManager _manager;
		readonly WifiP2pManager.Channel _channel;
		readonly LatoUtente _activity;
		WifiP2pManager.IPeerListListener _listener;

		/// <summary>
		/// The three readonly fields can be set only here, at construction.
		/// </summary>
		public WiFiDirectBroadcastReceiver(WifiP2pManager manager, WifiP2pManager.Channel channel,
		                                   LatoUtente activity)
		{
			this._manager = manager;
			this._channel = channel;
			this._activity = activity;
		}

		public override void OnReceive(Context context, Intent intent)
		{

		}
	}
}
