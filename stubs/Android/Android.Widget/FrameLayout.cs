// Stand-in for Android.Widget.FrameLayout (Mono.Android): stacks its children on top of each other.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public GravityFlags ForegroundGravity { get; private set; }

        public void SetForegroundGravity(GravityFlags foregroundGravity) { ForegroundGravity = foregroundGravity; }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }

            public GravityFlags Gravity { get; set; }
        }
    }
}
