// Stand-in for Android.Content.ContentResolver (Mono.Android): access to content providers.
// The stand-in device has none, so a query returns null, as Android does for an unknown provider.
namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver App = new ContentResolver();

        /// <summary>Opens a file:// URI; the stand-in device has no content providers for other schemes.</summary>
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri)
        {
            if (uri.Scheme == "file") return System.IO.File.OpenRead(uri.Path);
            throw new Java.IO.FileNotFoundException("No content provider: " + uri);
        }

        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => null;
    }
}
