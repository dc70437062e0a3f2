// Stand-in for Android.Content.PM.ApplicationInfo (Mono.Android): facts about the installed app.
namespace Android.Content.PM
{
    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        /// <summary>The installed package file (the zip that the app's build makes).</summary>
        public string SourceDir { get; set; }

        public ApplicationInfoFlags Flags { get; set; }
    }
}
