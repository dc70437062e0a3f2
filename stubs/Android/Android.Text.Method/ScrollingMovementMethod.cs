// Stand-in for Android.Text.Method.ScrollingMovementMethod (Mono.Android): text that scrolls.
namespace Android.Text.Method
{
    public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
    {
    }
}
