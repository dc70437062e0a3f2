// Stand-in for Android.Widget.AbsListView (Mono.Android): a scrolling list of item views, laid out in
// a column (the stand-in lays out every item; scrolling records the position asked for or dragged to).
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context) { }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected AbsListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public IListAdapter Adapter
        {
            get => RawAdapter as IListAdapter;
            set => RawAdapter = value;
        }

        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        public void SmoothScrollToPosition(int position) => ScrollToItem(position, false, 0);

        public void SmoothScrollToPositionFromTop(int position, int offset) => ScrollToItem(position, true, offset);

        // As Android's PositionScroller: the list moves only as far as needed (to show the item, or to put it
        // at offset from the top), smoothly, so the move ends later on the looper; the scroll listener hears
        // FLING, then IDLE when the move ends, and nothing when the list does not move.
        void ScrollToItem(int position, bool fromTop, int offset)
        {
            if (ChildCount == 0) return;
            var c = GetChildAt(Math.Max(0, Math.Min(position, ChildCount - 1)));
            int target = ScrollY;
            if (fromTop) target = c.Top - offset;
            else if (c.Top < ScrollY) target = c.Top;
            else if (c.Bottom > ScrollY + Height) target = c.Bottom - Height;
            target = Math.Max(0, Math.Min(target, MaxScroll));
            if (target == ScrollY) return;
            ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(this, ScrollState.Fling));
            // the move's frames: the list is laid out again (a layout pass runs between two messages) before it ends
            Post(() => Post(() =>
            {
                ScrollTo(ScrollX, target);
                ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(this, ScrollState.Idle));
            }));
        }

        int MaxScroll => ChildCount == 0 ? 0 : Math.Max(0, GetChildAt(ChildCount - 1).Bottom + PaddingBottom - Height);

        FingerScroll finger;

        // As Android's list: once the finger moves the list takes the touch and scrolls with it (TOUCH_SCROLL);
        // where it is let go the list rests (IDLE).
        FingerScroll Finger => finger ??= new FingerScroll(this, true, () => MaxScroll,
            s => ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(this, s)));

        public override bool OnInterceptTouchEvent(MotionEvent e) => Finger.Intercept(e);

        public override bool OnTouchEvent(MotionEvent e) => Finger.Touch(e);

        /// <summary>The item under a point of the list (in its coordinates), or -1 (INVALID_POSITION).</summary>
        public int PointToPosition(int x, int y)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                var c = GetChildAt(i);
                if (x >= c.Left && x < c.Right && y + ScrollY >= c.Top && y + ScrollY < c.Bottom) return i;
            }
            return -1;
        }

        public Android.Graphics.Color CacheColorHint { get; set; }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int w = 0, h = 0;
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                MeasureChildWithMargins(c, widthMeasureSpec, 0, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), 0);
                w = Math.Max(w, c.MeasuredWidth);
                h += c.MeasuredHeight;
            }
            SetMeasuredDimension(GetDefaultSize(w + PaddingLeft + PaddingRight, widthMeasureSpec), GetDefaultSize(h + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int y = PaddingTop;
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                c.Layout(PaddingLeft, y, PaddingLeft + c.MeasuredWidth, y + c.MeasuredHeight);
                y += c.MeasuredHeight;
            }
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState) { View = view; ScrollState = scrollState; }
            public AbsListView View { get; }
            public ScrollState ScrollState { get; }
        }
    }
}
