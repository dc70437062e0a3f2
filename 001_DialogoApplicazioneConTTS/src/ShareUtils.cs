/*
 * Caches two process-wide strings, a serial code and the app's package name, which ShareInfo
 * reads.
 */
using System.Text;

using Android.Content;
using Android.Content.Res;
using Android.Preferences;
using Android.OS;
using Android.Provider;


namespace Base
{
    public static class ShareUtils
    {

        public static void Initialize(Android.Content.Context ctx)
        { 

            // Each value is filled only while it is still empty, so later calls with another
            // context keep the first values.
            if(string.IsNullOrEmpty(serialCode))
            InitializeSerialCode(ctx); 

            if(string.IsNullOrEmpty(packageName))
            packageName = ctx.PackageName;

        }

        static string serialCode = "";
        static string packageName = "";

        public static string Get_SerialCode()
        {
            return serialCode; 
        }

        public static string Get_PackageName()
        {
            return packageName;
        }


        public static void InitializeSerialCode(Android.Content.Context ctx)
        {

            // The settings store named "DATA" is built from the salt, the package name and the
            // device's Android ID.
            Settings settings = new Settings(ctx, "DATA",
            new SettingsOb(SecurityController.Salt, ctx.PackageName,
            Android.Provider.Settings.Secure.GetString(ctx.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));

            // One package reads the stored "serial" entry, defaulting to empty; any other package
            // gets its code from SecurityController.GetK.
            if (ctx.PackageName == "com.vellevia.dialogo")
            {
                serialCode = settings.GetString("serial", "");
            }
            else
            {
                serialCode = SecurityController.GetK(ctx, settings);
            }


        }
    }
}
