// Stand-in for Android.Content.ContentUris (Mono.Android): content URIs ending in a row id.
namespace Android.Content
{
    public class ContentUris : Java.Lang.Object
    {
        public static Android.Net.Uri.Builder AppendId(Android.Net.Uri.Builder builder, long id) =>
            builder.AppendPath(id.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
}
