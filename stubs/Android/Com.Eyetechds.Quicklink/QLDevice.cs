// Stand-in for Com.Eyetechds.Quicklink.QLDevice (EyeTech QuickLink SDK binding): no eye tracker is ever found.
using Android.Content;
using Android.OS;

namespace Com.Eyetechds.Quicklink
{
    public class QLDevice : Java.Lang.Object
    {
        /// <summary>Searches for connected trackers; each one found is sent to the handler as a message. None is found here.</summary>
        public static void Enumerate(Context context, Handler handler, bool showPermissionDialog)
        {
        }

        /// <summary>Releases every tracker found by Enumerate.</summary>
        public static void Cleanup()
        {
        }

        public QLDeviceStatus Status { get; private set; } = new QLDeviceStatus(0);

        public void Start()
        {
        }

        public void Stop()
        {
        }

        /// <summary>Waits up to waitTime ms for the next camera frame; null when none arrives.</summary>
        public QLFrameData GetFrame(int waitTime)
        {
            return null;
        }

        // Members of the device used by the builder's eye-tracker admin tabs (settings, indicators, info).
        public QLDeviceInfo Info { get; } = new QLDeviceInfo();

        public QLError LastError { get; private set; } = QLError.QL_ERROR_OK;

        /// <summary>Gives the device the values of the settings; nothing is kept here.</summary>
        public bool ImportSettings(QLSettings s)
        {
            return false;
        }

        /// <summary>Reads the device's values of the settings added to s; s is left as it is.</summary>
        public bool ExportSettings(QLSettings s)
        {
            return false;
        }

        /// <summary>Sets an indicator of the device; nothing is kept here.</summary>
        public QLError SetIndicator(QLIndicatorType type, QLIndicatorMode mode, QLColor color)
        {
            return QLError.QL_ERROR_OK;
        }

        /// <summary>Reads an indicator of the device; mode is left as it is.</summary>
        public QLError GetIndicator(QLIndicatorType type, QLIndicatorMode mode, QLColor color)
        {
            return QLError.QL_ERROR_OK;
        }

        /// <summary>Tries to reach the device again; there is none here.</summary>
        public bool TryReconnect() => false;
    }
}
