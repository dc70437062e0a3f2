// Stand-in for Android.OS.Environment (Mono.Android): the device's shared storage, a folder
// "sdcard" under the stand-in's data root (env DIALOGO_DATA, default $HOME/.dialogo).
using System.IO;

namespace Android.OS
{
    public class Environment : Java.Lang.Object
    {
        public static readonly string DirectoryDcim = "DCIM";
        public static readonly string DirectoryDownloads = "Download";
        public static readonly string DirectoryMovies = "Movies";
        public static readonly string DirectoryMusic = "Music";
        public static readonly string DirectoryPictures = "Pictures";

        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string path = Path.Combine(Android.App.StandIn.DataRoot, "sdcard");
                Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(Path.Combine(ExternalStorageDirectory.Path, type));
    }
}
