// Stand-in for Android.Webkit.WebChromeClient (Mono.Android): told about a WebView's progress.
namespace Android.Webkit
{
    public class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
    }
}
