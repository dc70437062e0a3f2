/*
 * Looks up a track in the Android media store by its file name and returns either its artist,
 * album and title strings or its album cover as a Bitmap. Both methods build the same query: the
 * content URI chosen for the file's path, filtered on a display name equal to the file's name
 * without folders, so files that share a name in different folders all match. RetrieveInfo returns
 * an empty list when nothing matches, and getCoverBitmap returns null on any failure.
 */
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using Exception = System.Exception;
using String = System.String;

namespace DraveBex
{
    public static class MusicInformation
    {
        /// <summary>
        /// The projection order fixes the order of the values RetrieveInfo returns: artist at index
        /// 0, album at 1 and title at 2.
        /// </summary>
        public static string[] TrackInfoMin = new string[] { "artist", "album", "title" };
        public static string[] CoverInfo = new string[] { "album_id" };

        public static System.Collections.Generic.List<string> RetrieveInfo(string trackFile, Context ctx)
        {

            System.Collections.Generic.List<string> info = new System.Collections.Generic.List<string>();
            ContentResolver resolver = ctx.ContentResolver;

            Android.Net.Uri trackURI = MediaStore.Audio.Media.GetContentUriForPath(trackFile);
            string where = "_display_name=?";
            string[] whereVal = { new System.IO.FileInfo(trackFile).Name };

            ICursor cursor;
            cursor = resolver.Query(trackURI, TrackInfoMin,where, whereVal, null);

            if (cursor != null)
            {
                // Every matching row is flattened into the same list, so two matches give six
                // values, and callers reading indexes 0 to 2 see only the first row.
                while (cursor.MoveToNext())
                {
                    for (int i = 0; i < cursor.ColumnCount; i++)
                    {
                        info.Add(cursor.GetString(i));
                    }
                }
                cursor.Close();
            }
            return info;
        }

        public static Bitmap getCoverBitmap(string trackFile, Context ctx)
        {
            try
            {
                var sArtworkUri = Android.Net.Uri.Parse("content://media/external/audio/albumart");
                long albumId = 0;
                ContentResolver resolver = ctx.ContentResolver;

                Android.Net.Uri trackURI = MediaStore.Audio.Media.GetContentUriForPath(trackFile);
                string where = "_display_name=?";
                string[] whereVal = { new System.IO.FileInfo(trackFile).Name };

                ICursor cursor;
                cursor = resolver.Query(trackURI, CoverInfo, where, whereVal, null);
                if (cursor != null)
                {
                    try
                    {
                        // If no row matched, MoveToFirst fails and GetString throws, which the
                        // outer catch turns into a null result.
                        cursor.MoveToFirst();
                        int columnIndex = cursor.GetColumnIndex(CoverInfo[0]);
                        albumId = (long)Java.Lang.Long.Decode(cursor.GetString(columnIndex));
                    }
                    finally
                    {
                        cursor.Close();
                    }
                }

                // With a null cursor albumId stays 0, so the URI requested is the albumart base
                // followed by /0.
                var uri = ContentUris.AppendId(sArtworkUri.BuildUpon(), albumId).Build();

                var stream = resolver.OpenInputStream(uri);
                return BitmapFactory.DecodeStream(stream);
            }
            catch
            {
                return null;
            }
            
            
        }
    }
}
