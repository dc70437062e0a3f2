// Stand-in for Android.Content.PM.ActivityInfo (Mono.Android): an activity of an installed package.
namespace Android.Content.PM
{
    public class ActivityInfo : Java.Lang.Object
    {
        public ApplicationInfo ApplicationInfo { get; set; }
        public string Name { get; set; }
    }
}
