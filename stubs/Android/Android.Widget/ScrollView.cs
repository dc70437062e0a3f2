// Stand-in for Android.Widget.ScrollView (Mono.Android): a frame whose one child may be taller than
// it; ScrollY is how far it is scrolled (kept within the child's extent); a finger
// moved on it scrolls it (FingerScroll).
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

        public override void ScrollTo(int x, int y) { ScrollY = Math.Max(0, Math.Min(MaxScroll(true), y)); Invalidate(); }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        FingerScroll finger;

        FingerScroll Finger => finger ??= new FingerScroll(this, true, () => MaxScroll(true));

        public override bool OnInterceptTouchEvent(MotionEvent e) => Finger.Intercept(e);

        public override bool OnTouchEvent(MotionEvent e) => Finger.Touch(e);

        public bool FullScroll(FocusSearchDirection direction)
        {
            ScrollTo(0, direction == FocusSearchDirection.Down ? MaxScroll(true) : 0);
            return true;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => MeasureScrolling(widthMeasureSpec, heightMeasureSpec, true);
    }
}
