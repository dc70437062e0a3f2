// Stand-in for Android.Widget.ListView (Mono.Android): a vertical list of item views.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public Android.Graphics.Drawables.Drawable Divider { get; set; }
    }
}
