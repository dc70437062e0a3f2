// Stand-in for Android.Content.ISharedPreferencesEditor (Mono.Android): changes to a preference file.
namespace Android.Content
{
    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        bool Commit();
    }
}
