// Stand-in for Android.Widget.Toast (Mono.Android): a short message. Show records it
// (StandIn.Toasts) and prints "TOAST: text".
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        public Toast(Context context) { Context = context; }

        public Context Context { get; }

        public string Text { get; private set; }

        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) =>
            new Toast(context) { Text = text, Duration = duration };

        public static Toast MakeText(Context context, int resId, ToastLength duration) =>
            MakeText(context, context.Resources.GetString(resId), duration);

        public void SetText(string s) { Text = s; }

        /// <summary>
        /// Show only passes the text to StandIn.ToastShown; unlike Android, nothing is drawn on
        /// screen.
        /// </summary>
        public virtual void Show() { Android.App.StandIn.ToastShown(Text); }
    }
}
