// Stand-in for Android.Content.ISharedPreferencesOnSharedPreferenceChangeListener (Mono.Android):
// told when a preference changes.
namespace Android.Content
{
    public interface ISharedPreferencesOnSharedPreferenceChangeListener
    {
        void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
    }
}
