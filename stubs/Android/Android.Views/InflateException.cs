// Stand-in for Android.Views.InflateException (Mono.Android): a layout file could not be inflated.
namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
        public InflateException(string message, System.Exception cause) : base(message, cause) { }
    }
}
