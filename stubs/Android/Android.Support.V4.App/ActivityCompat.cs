// Stand-in for Android.Support.V4.App.ActivityCompat (Xamarin.Android.Support.v4): runtime permission requests.
using Android.App;

namespace Android.Support.V4.App
{
    public class ActivityCompat
    {
        /// <summary>
        /// Asks for the permissions. This host grants them without asking and keeps no record;
        /// the project handles no OnRequestPermissionsResult.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
        }
    }
}
