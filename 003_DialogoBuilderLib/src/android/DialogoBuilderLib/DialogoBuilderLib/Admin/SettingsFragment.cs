/*
 * Shows and edits eye-tracker settings as an Android preference screen. On creation it loads the
 * preference layout, writes device details from the shared QLFragment.qlDevice into info entries,
 * and registers itself so later preference changes arrive in OnSharedPreferenceChanged. That
 * handler turns the key into a setting name and wraps the new string value in a QLSettings object.
 * It sends that object to the device only while QLFragment.isStarted is true.
 */
using System;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Preferences;
using Android.Widget;

using Com.Eyetechds.Quicklink;

namespace DialogoBuilderLib
{
    public class SettingsFragment : PreferenceFragment, ISharedPreferencesOnSharedPreferenceChangeListener
    {
        /// <summary>
        /// Kept empty and parameterless because Android recreates fragments through this
        /// constructor, so all setup belongs in OnCreate.
        /// </summary>
        public SettingsFragment() {}

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Must come before SetDeviceInfo, because FindPreference returns null for entries that
            // have not yet been added from this resource.
            AddPreferencesFromResource(Resource.Xml.preferences);

            SetDeviceInfo();

            // register OnSharedPreferenceChangeListener method
            PreferenceManager.SharedPreferences.RegisterOnSharedPreferenceChangeListener(this);
        }

        public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {
            // convert the key (changed preference name) to the setting name
            // key - 'active_tracking' > prefix - 'DeviceActiveTracking'
            string prefix = "Device";
            // Each underscore-separated word gets its first letter upper-cased and the rest kept
            // as is, so 'a_bc' becomes 'DeviceABc'.
            string[] words = key.Split('_');

            for(int i = 0; i<words.Length; i++)
            {
                prefix += words[i].Substring(0, 1).ToUpper() + words[i].Substring(1);
            }

            // to get current value of the preference changed
            string value = sharedPreferences.GetString(key, null);

            // Create QLSettings Object
            QLSettings changed_setting = new QLSettings();

            // SetValue(key, value)
            changed_setting.SetValue(prefix, value);

            // The setting object is built either way, but it only reaches the device when the
            // shared fragment reports started; otherwise the value stays only in the shared
            // preferences.
            if (QLFragment.isStarted)
                QLFragment.qlDevice.ImportSettings(changed_setting);
            else
                Toast.MakeText(Activity, "No eye tracker available.", ToastLength.Short).Show();
        }

        /// <summary>
        /// Runs only from OnCreate, so the titles show the device state at that moment and do not
        /// refresh while the screen stays open.
        /// </summary>
        private void SetDeviceInfo()
        {
            // Get a reference to PreferenceScreen (preferences.xml)
            Preference model = FindPreference("deviceModel");
            Preference serial = FindPreference("deviceSerialNumber");
            Preference firmware = FindPreference("deviceFirmwareVersion");
            Preference libVersion = FindPreference("quickLinkLibVersion");

            string model_label = "Device Model: ";
            string serial_label = "Device Serial Number: ";
            string firmware_label = "Device Firmware: ";
            string libVersion_label = "QuickLinkLib Version: ";

            if (model != null && serial != null && firmware != null && libVersion != null)
            {
                // control branch
                if (QLFragment.qlDevice == null)
                {                    
                    model.Title = model_label + "No Device Attached";
                    serial.Title = serial_label;
                    firmware.Title = firmware_label;
                    libVersion.Title = libVersion_label;
                }
                else
                {
                    QLDeviceInfo devInfo = QLFragment.qlDevice.Info;

                    // A null info object, a null field and an empty field are treated alike: the
                    // model gets a placeholder, while serial and firmware below fall back to their
                    // bare label.
                    if (devInfo == null || devInfo.ModelName == null || devInfo.ModelName.Equals(""))
                        model.Title = model_label + "Device Information Unavailable";
                    else
                        model.Title = model_label + devInfo.ModelName;

                    if (devInfo == null || devInfo.SerialNumber == null || devInfo.SerialNumber.Equals(""))
                        serial.Title = serial_label;
                    else
                        serial.Title = serial_label + devInfo.SerialNumber;

                    if (devInfo == null || devInfo.FirmwareVersion == null || devInfo.FirmwareVersion.Equals(""))
                        firmware.Title = firmware_label;
                    else
                        firmware.Title = firmware_label + devInfo.FirmwareVersion;

                    // The library version comes from QLApi rather than from the device, yet it is
                    // only filled in when a device exists.
                    libVersion.Title = libVersion_label + QLApi.Version;
                }
            }
        }
    }
}
