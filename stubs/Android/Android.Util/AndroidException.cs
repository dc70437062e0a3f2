// Stand-in for Android.Util.AndroidException (Mono.Android): base of Android's checked exceptions.
namespace Android.Util
{
    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException() { }
        public AndroidException(string message) : base(message) { }
    }
}
