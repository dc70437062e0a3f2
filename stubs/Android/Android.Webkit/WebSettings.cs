// Stand-in for Android.Webkit.WebSettings (Mono.Android): a WebView's settings, kept.
namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings() { }

        public bool JavaScriptEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool AllowFileAccess { get; set; } = true;
        /// <summary>
        /// In this stub it is null until set, whereas Android's getter returns the WebView's
        /// default user-agent string.
        /// </summary>
        public string UserAgentString { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool SupportZoom { get; private set; } = true;

        public void SetSupportZoom(bool support) { SupportZoom = support; }
        public PluginState PluginStateValue { get; private set; } = PluginState.Off;

        public void SetPluginState(PluginState state) { PluginStateValue = state; }

        public sealed class PluginState : Java.Lang.Object
        {
            PluginState() { }

            public static readonly PluginState On = new PluginState();
            public static readonly PluginState Off = new PluginState();
        }
    }
}
