// Stand-in for Android.Provider.MediaStore (Mono.Android): the media provider's contract (names and
// URIs). Queries on the audio and video URIs go to the stand-in's media provider (Android.Content.ContentResolver).
namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";

        public sealed class Images : Java.Lang.Object
        {
            public sealed class Media : Java.Lang.Object
            {
                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }

        public sealed class Audio : Java.Lang.Object
        {
            public sealed class Media : Java.Lang.Object
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/audio/media");

                /// <summary>
                /// Any path gives the external audio URI here; Android gives the internal URI for
                /// paths outside external storage.
                /// </summary>
                public static Android.Net.Uri GetContentUriForPath(string path) => ExternalContentUri;

                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }

        public sealed class Video : Java.Lang.Object
        {
            public sealed class Media : Java.Lang.Object
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/video/media");

                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }
    }
}
