// Stand-in for Android.Webkit.WebViewClient (Mono.Android): told about a WebView's page loads.
namespace Android.Webkit
{
    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }
}
