// Stand-in for Com.Eyetechds.Quicklink.QLSettings (EyeTech QuickLink SDK binding): named device settings,
// exchanged with a device by QLDevice.ImportSettings / ExportSettings.
using System.Collections.Generic;
using System.Globalization;

namespace Com.Eyetechds.Quicklink
{
    public class QLSettings : Java.Lang.Object
    {
        internal readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public bool Add(string settingName)
        {
            if (string.IsNullOrEmpty(settingName))
                return false;
            if (!values.ContainsKey(settingName))
                values[settingName] = null;
            return true;
        }

        public bool SetValue(string settingName, string value) { values[settingName] = value; return true; }

        public bool SetValue(string settingName, int value) => SetValue(settingName, value.ToString(CultureInfo.InvariantCulture));

        public bool SetValue(string settingName, float value) => SetValue(settingName, value.ToString(CultureInfo.InvariantCulture));

        public bool SetValue(string settingName, double value) => SetValue(settingName, value.ToString(CultureInfo.InvariantCulture));

        public bool SetValue(string settingName, bool value) => SetValue(settingName, value ? "true" : "false");

        public bool GetValue(string settingName, QLInt value)
        {
            if (!values.TryGetValue(settingName, out string s) || !int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
                return false;
            value.Set(v);
            return true;
        }

        public bool GetValue(string settingName, QLDouble value)
        {
            if (!values.TryGetValue(settingName, out string s) || !double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
                return false;
            value.Set(v);
            return true;
        }

        public bool GetValue(string settingName, QLBoolean value)
        {
            if (!values.TryGetValue(settingName, out string s) || !bool.TryParse(s, out bool v))
                return false;
            value.Set(v);
            return true;
        }
    }
}
