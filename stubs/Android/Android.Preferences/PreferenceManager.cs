// Stand-in for Android.Preferences.PreferenceManager (Mono.Android): the preferences behind a
// preference screen (the app's default preference file).
using Android.Content;

namespace Android.Preferences
{
    public class PreferenceManager : Java.Lang.Object
    {
        readonly Context context;

        internal PreferenceManager(Context context) { this.context = context; }

        public ISharedPreferences SharedPreferences => context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
    }
}
