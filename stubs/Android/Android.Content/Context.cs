// Stand-in for Android.Content.Context (Mono.Android): the app's environment. Folders map under
// the stand-in's data root (env DIALOGO_DATA, default $HOME/.dialogo); resources and the package
// come from the app's Resources folder (see Android.App.StandIn).
using System;
using System.IO;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LayoutInflaterService = "layout_inflater";
        public const string PrintService = "print";
        public const string SearchService = "search";
        public const string WifiService = "wifi";

        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.App;

        public virtual Android.Content.Res.AssetManager Assets => Android.Content.Res.AssetManager.App;

        public virtual string PackageName => Android.App.StandIn.PackageName;

        public virtual Android.Content.PM.PackageManager PackageManager => Android.Content.PM.PackageManager.App;

        public virtual Android.Content.PM.ApplicationInfo ApplicationInfo => PackageManager.GetApplicationInfo(PackageName, 0);

        public virtual Context ApplicationContext => Android.App.StandIn.Application;

        public virtual ContentResolver ContentResolver => ContentResolver.App;

        static Java.IO.File Folder(params string[] parts)
        {
            string path = Path.Combine(Android.App.StandIn.DataRoot, Path.Combine(parts));
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        /// <summary>
        /// The mode is ignored here. Android applies it to the folder's access. Like this stub,
        /// Android creates the folder when it is missing.
        /// </summary>
        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => Folder("data", PackageName, "app_" + name);

        /// <summary>
        /// The mode is ignored here as well, where Android takes it into account for the preference
        /// file.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferencesFile.Open(this, name);

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual Java.Lang.Object GetSystemService(string name) => Android.App.StandIn.GetSystemService(this, name);

        public virtual void StartActivity(Intent intent) => Android.App.StandIn.LaunchActivity(this, intent, -1);

        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual void SendBroadcast(Intent intent) => Android.App.StandIn.Broadcast(this, intent);

    }
}
