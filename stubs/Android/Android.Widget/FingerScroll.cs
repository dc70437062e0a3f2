// Part of the stand-in's widgets (no Android type): a finger that scrolls a list, a ScrollView or a
// HorizontalScrollView, as Android's do. A press goes to the child under it, but once the finger moves along
// the view's axis the view takes the touch (every touch passes its OnInterceptTouchEvent first) and scrolls
// with the finger, within its content; where it is let go the view rests.
using System;
using Android.Views;

namespace Android.Widget
{
    internal sealed class FingerScroll
    {
        readonly View view;
        readonly bool vertical;
        readonly Func<int> maxScroll;
        readonly Action<ScrollState> stateChanged;
        float last;
        bool dragged;

        /// <summary>stateChanged, if any, hears TOUCH_SCROLL when a drag starts and IDLE when it is let go.</summary>
        internal FingerScroll(View view, bool vertical, Func<int> maxScroll, Action<ScrollState> stateChanged = null)
        {
            this.view = view;
            this.vertical = vertical;
            this.maxScroll = maxScroll;
            this.stateChanged = stateChanged;
        }

        float Along(MotionEvent e) => vertical ? e.Y : e.X;

        internal bool Intercept(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down) { last = Along(e); dragged = false; }
            return dragged || (e.Action == MotionEventActions.Move && Along(e) != last);
        }

        internal bool Touch(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Move:
                    if (!dragged) stateChanged?.Invoke(ScrollState.TouchScroll);
                    dragged = true;
                    int to = Math.Max(0, Math.Min(maxScroll(), (vertical ? view.ScrollY : view.ScrollX) + (int)(last - Along(e))));
                    if (vertical) view.ScrollTo(view.ScrollX, to);
                    else view.ScrollTo(to, view.ScrollY);
                    last = Along(e);
                    break;
                case MotionEventActions.Up:
                    if (dragged) stateChanged?.Invoke(ScrollState.Idle);
                    dragged = false;
                    break;
            }
            return true;
        }
    }
}
