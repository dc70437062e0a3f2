// Stand-in for Android.Content.ContentResolver (Mono.Android): access to content providers.
// The stand-in device has one, the media provider: a query on MediaStore's external audio or video URI
// lists the audio or video files under the external storage (Environment.ExternalStorageDirectory),
// untagged (no artist, album or album art). Any other query returns null, as Android does for an unknown provider.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Provider;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver App = new ContentResolver();

        static readonly string[] AudioExtensions = { ".mp3", ".m4a", ".aac", ".ogg", ".wav", ".flac" };
        static readonly string[] VideoExtensions = { ".mp4", ".3gp", ".webm", ".mkv" };

        /// <summary>Opens a file:// URI; the stand-in device has no content providers for other schemes.</summary>
        public System.IO.Stream OpenInputStream(Android.Net.Uri uri)
        {
            if (uri.Scheme == "file") return System.IO.File.OpenRead(uri.Path);
            throw new Java.IO.FileNotFoundException("No content provider: " + uri);
        }

        /// <summary>The media provider's rows, one a file, with the projection's columns; a selection
        /// "column=?" keeps the rows whose column holds selectionArgs[0].</summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            string[] extensions = uri.ToString() == MediaStore.Audio.Media.ExternalContentUri.ToString() ? AudioExtensions
                : uri.ToString() == MediaStore.Video.Media.ExternalContentUri.ToString() ? VideoExtensions : null;
            if (extensions == null) return null;
            string root = Android.OS.Environment.ExternalStorageDirectory.Path;
            var files = Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories)
                .Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, System.StringComparer.Ordinal)
                .Select(MediaColumns);
            if (selection != null)
            {
                string column = selection.Split('=')[0].Trim();
                files = files.Where(f => f[column] == selectionArgs[0]);
            }
            var rows = files.Select(f => projection.Select(c => f.TryGetValue(c, out var v) ? v
                : throw new Java.Lang.IllegalArgumentException("Invalid column " + c)).ToArray()).ToList();
            return new Android.Database.MatrixCursor(projection, rows);
        }

        static Dictionary<string, string> MediaColumns(string path) => new Dictionary<string, string>
        {
            ["_data"] = path,
            ["_display_name"] = Path.GetFileName(path),
            ["title"] = Path.GetFileNameWithoutExtension(path),
            ["artist"] = "",
            ["album"] = "",
            ["album_id"] = null,
        };
    }
}
