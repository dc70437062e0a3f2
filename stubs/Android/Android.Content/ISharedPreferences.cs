// Stand-in for Android.Content.ISharedPreferences (Mono.Android): a persistent key/value store.
namespace Android.Content
{
    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();

        void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
    }
}
