// Stand-in for Android.Content.PM.ResolveInfo (Mono.Android): an activity answering an intent.
namespace Android.Content.PM
{
    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }

        public string LoadLabel(PackageManager pm) => ActivityInfo?.Name;

        public Android.Graphics.Drawables.Drawable LoadIcon(PackageManager pm) => null;
    }
}
