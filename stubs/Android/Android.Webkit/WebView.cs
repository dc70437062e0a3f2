// Stand-in for Android.Webkit.WebView (Mono.Android): a browser view. The stand-in device has no web
// engine: it keeps the URL it is asked to load and the clients it is given; no page ever loads.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        public WebView(Context context) : base(context) { }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; }

        public WebChromeClient WebChromeClient { get; private set; }

        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client) { WebViewClient = client; }

        public void SetWebChromeClient(WebChromeClient client) { WebChromeClient = client; }

        public void LoadUrl(string url) { Url = url; }

        public void GoBack() { }

        public void SetInitialScale(int scaleInPercent) { }

        public void FreeMemory() { }

        public void ClearCache(bool includeDiskFiles) { }

        public void ClearHistory() { }

        /// <summary>What is under the last touch: nothing, since no page is shown.</summary>
        public HitTestResult GetHitTestResult() => new HitTestResult();

        public class HitTestResult : Java.Lang.Object
        {
            public string Extra { get; internal set; }
        }
    }
}
