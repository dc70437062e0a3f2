// Stand-in for Android.Content.Res.AssetManager (Mono.Android): the app's Assets folder
// (AppContext.BaseDirectory/Assets, or env DIALOGO_ASSETS).
using System;
using System.IO;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager App = new AssetManager();

        internal static string Root => Environment.GetEnvironmentVariable("DIALOGO_ASSETS") is string s && s.Length > 0
            ? s : Path.Combine(AppContext.BaseDirectory, "Assets");

        /// <summary>The file of an asset; the caller fails with FileNotFoundException when absent, as on Android.</summary>
        internal static string PathOf(string fileName) => Path.Combine(Root, fileName);

        public Stream Open(string fileName) => File.OpenRead(PathOf(fileName));
    }
}
