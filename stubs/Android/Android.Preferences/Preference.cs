// Stand-in for Android.Preferences.Preference (Mono.Android): one entry of a preference screen.
namespace Android.Preferences
{
    public class Preference : Java.Lang.Object
    {
        public string Key { get; set; }
        public string Title { get; set; }
    }
}
