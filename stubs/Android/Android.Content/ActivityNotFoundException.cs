// Stand-in for Android.Content.ActivityNotFoundException (Mono.Android): no activity answers an intent.
namespace Android.Content
{
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string message) : base(message) { }
    }
}
