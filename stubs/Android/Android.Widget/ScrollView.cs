// Stand-in for Android.Widget.ScrollView (Mono.Android): a frame whose one child may be taller than
// it; ScrollY is how far it is scrolled (kept within the child's extent).
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        int MaxScrollY => ChildCount > 0 ? Math.Max(0, GetChildAt(0).Height - (Height - PaddingTop - PaddingBottom)) : 0;

        public override void ScrollTo(int x, int y) { ScrollY = Math.Max(0, Math.Min(MaxScrollY, y)); Invalidate(); }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        public bool FullScroll(FocusSearchDirection direction)
        {
            ScrollTo(0, direction == FocusSearchDirection.Down ? MaxScrollY : 0);
            return true;
        }

        /// <summary>The child is measured as tall as it wants (unbounded height).</summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            foreach (var c in Children)
            {
                var lp = c.LayoutParameters;
                c.Measure(GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight, lp?.Width ?? ViewGroup.LayoutParams.MatchParent),
                    MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            }
            int h = ChildCount > 0 ? GetChildAt(0).MeasuredHeight : 0;
            int w = ChildCount > 0 ? GetChildAt(0).MeasuredWidth : 0;
            SetMeasuredDimension(GetDefaultSize(w + PaddingLeft + PaddingRight, widthMeasureSpec), GetDefaultSize(h + PaddingTop + PaddingBottom, heightMeasureSpec));
        }
    }
}
