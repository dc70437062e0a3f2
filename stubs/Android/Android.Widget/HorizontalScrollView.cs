// Stand-in for Android.Widget.HorizontalScrollView (Mono.Android): a frame whose one child may be wider
// than it; ScrollX is how far it is scrolled (kept within the child's extent).
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        int MaxScrollX => ChildCount > 0 ? Math.Max(0, GetChildAt(0).Width - (Width - PaddingLeft - PaddingRight)) : 0;

        public override void ScrollTo(int x, int y) { ScrollX = Math.Max(0, Math.Min(MaxScrollX, x)); Invalidate(); }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        /// <summary>The child is measured as wide as it wants (unbounded width).</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            foreach (var c in Children)
            {
                var lp = c.LayoutParameters;
                c.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified),
                    GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom, lp?.Height ?? ViewGroup.LayoutParams.MatchParent));
            }
            int h = ChildCount > 0 ? GetChildAt(0).MeasuredHeight : 0;
            int w = ChildCount > 0 ? GetChildAt(0).MeasuredWidth : 0;
            SetMeasuredDimension(GetDefaultSize(w + PaddingLeft + PaddingRight, widthMeasureSpec), GetDefaultSize(h + PaddingTop + PaddingBottom, heightMeasureSpec));
        }
    }
}
