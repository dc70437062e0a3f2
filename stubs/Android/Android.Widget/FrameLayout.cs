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

        /// <summary>For ScrollView (vertical) and HorizontalScrollView: how far the one child reaches past the frame along the scrolled axis.</summary>
        internal int MaxScroll(bool vertical) => ChildCount == 0 ? 0
            : System.Math.Max(0, vertical ? GetChildAt(0).Height - (Height - PaddingTop - PaddingBottom) : GetChildAt(0).Width - (Width - PaddingLeft - PaddingRight));

        /// <summary>For ScrollView (vertical) and HorizontalScrollView: the child is measured as long as it wants along the scrolled axis.</summary>
        internal void MeasureScrolling(int widthMeasureSpec, int heightMeasureSpec, bool vertical)
        {
            int unbounded = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            foreach (var c in Children)
            {
                var lp = c.LayoutParameters;
                // Along the scrolled axis the child gets an unbounded (UNSPECIFIED) spec, so it
                // can be longer than the frame; across it, it gets the parent's spec less padding,
                // and a child with no layout params counts as MATCH_PARENT.
                c.Measure(vertical ? GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight, lp?.Width ?? ViewGroup.LayoutParams.MatchParent) : unbounded,
                    vertical ? unbounded : GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom, lp?.Height ?? ViewGroup.LayoutParams.MatchParent));
            }
            // Only the first child's measured size sets this view's size.
            int h = ChildCount > 0 ? GetChildAt(0).MeasuredHeight : 0;
            int w = ChildCount > 0 ? GetChildAt(0).MeasuredWidth : 0;
            SetMeasuredDimension(GetDefaultSize(w + PaddingLeft + PaddingRight, widthMeasureSpec), GetDefaultSize(h + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }

            public GravityFlags Gravity { get; set; }
        }
    }
}
