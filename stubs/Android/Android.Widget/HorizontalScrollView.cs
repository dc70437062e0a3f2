// Stand-in for Android.Widget.HorizontalScrollView (Mono.Android): a frame whose one child may be wider
// than it; ScrollX is how far it is scrolled (kept within the child's extent); a finger
// moved on it scrolls it (FingerScroll).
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

        public override void ScrollTo(int x, int y) { ScrollX = Math.Max(0, Math.Min(MaxScroll(false), x)); Invalidate(); }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        FingerScroll finger;

        FingerScroll Finger => finger ??= new FingerScroll(this, false, () => MaxScroll(false));

        public override bool OnInterceptTouchEvent(MotionEvent e) => Finger.Intercept(e);

        public override bool OnTouchEvent(MotionEvent e) => Finger.Touch(e);

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => MeasureScrolling(widthMeasureSpec, heightMeasureSpec, false);
    }
}
