// Stand-in for Android.Views.ViewGroup (Mono.Android): a view holding child views, measuring and
// placing them (the base places each child at its margins, as a FrameLayout does).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }

        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        IViewParent IViewParent.Parent => Parent;

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters ?? GenerateDefaultLayoutParams());

        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params;
            // An index past the end appends the child in this stub. In Android, an index beyond
            // the child count throws IndexOutOfBoundsException, and only -1 means append.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            child.Parent = this;
            // In this stub, the child is told it is attached on every add, whether or not this
            // group is in a window. Android dispatches OnAttachedToWindow only when the parent is
            // attached.
            child.OnAttachedToWindow();
            RequestLayout();
            Invalidate();
        }

        public virtual void RemoveView(View view)
        {
            if (view != null && children.Remove(view)) Detach(view);
        }

        public virtual void RemoveViewAt(int index)
        {
            var v = GetChildAt(index);
            if (v != null) { children.RemoveAt(index); Detach(v); }
        }

        public virtual void RemoveAllViews()
        {
            var old = children.ToArray();
            children.Clear();
            foreach (var v in old) Detach(v);
        }

        void Detach(View v)
        {
            v.Parent = null;
            v.OnDetachedFromWindow();
            RequestLayout();
            Invalidate();
        }

        /// <summary>
        /// The flag is ignored in this stub, so OnInterceptTouchEvent is still asked. In Android,
        /// this call stops the group and its ancestors from intercepting until the gesture ends.
        /// </summary>
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }

        public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;

        public void BringChildToFront(View child)
        {
            if (children.Remove(child)) { children.Add(child); RequestLayout(); Invalidate(); }
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>The layout parameters of a child inflated from a layout file into this group.</summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in children.ToArray())
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        public override View FindFocus()
        {
            if (IsFocused) return this;
            foreach (var c in children.ToArray())
                if (c.FindFocus() is View f) return f;
            return null;
        }

        internal IReadOnlyList<View> Children => children;

        // ------------------------------------------------------------ layout

        /// <summary>Android's getChildMeasureSpec: the spec a child gets from the parent's spec, the space used and its own size.</summary>
        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            var mode = MeasureSpec.GetMode(spec);
            int size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
            if (childDimension >= 0) return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
            if (childDimension == LayoutParams.MatchParent)
                return mode == MeasureSpecMode.Unspecified ? MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified) : MeasureSpec.MakeMeasureSpec(size, mode);
            return mode == MeasureSpecMode.Unspecified ? MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified) : MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.AtMost);
        }

        internal static (int l, int t, int r, int b) Margins(View child) =>
            child.LayoutParameters is MarginLayoutParams m ? (m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin) : (0, 0, 0, 0);

        protected void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
        {
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            var m = Margins(child);
            child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight + m.l + m.r + widthUsed, lp.Width),
                GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom + m.t + m.b + heightUsed, lp.Height));
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int w = 0, h = 0;
            foreach (var c in children.ToArray())
            {
                if (c.Visibility == ViewStates.Gone) continue;
                MeasureChildWithMargins(c, widthMeasureSpec, 0, heightMeasureSpec, 0);
                var m = Margins(c);
                w = Math.Max(w, c.MeasuredWidth + m.l + m.r);
                h = Math.Max(h, c.MeasuredHeight + m.t + m.b);
            }
            SetMeasuredDimension(GetDefaultSize(w + PaddingLeft + PaddingRight, widthMeasureSpec),
                GetDefaultSize(h + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var c in children.ToArray())
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var m = Margins(c);
                int x = PaddingLeft + m.l, y = PaddingTop + m.t;
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
            }
        }

        // ------------------------------------------------------------ drawing and touch

        protected override void DispatchDraw(Canvas canvas)
        {
            foreach (var c in children.ToArray())
            {
                if (c.Visibility != ViewStates.Visible) continue;
                int save = canvas.Save();
                canvas.Translate(c.X - ScrollX, c.Y - ScrollY);
                // The scale is applied around the child's top-left corner, and rotation, alpha and
                // clipping are ignored. Android scales around the pivot (the centre by default)
                // and clips children to their bounds by default.
                if (c.ScaleX != 1f || c.ScaleY != 1f) canvas.Scale(c.ScaleX, c.ScaleY);
                c.Draw(canvas);
                canvas.RestoreToCount(save);
            }
        }

        /// <summary>Whether this group takes the touch from its children (as a list does once the finger moves).</summary>
        public virtual bool OnInterceptTouchEvent(MotionEvent e) => false;

        /// <summary>Gives a touch to the topmost visible child under it (in that child's coordinates), else to this
        /// view; a touch that this group intercepts is its own.</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Each event is intercepted or hit-tested on its own in this stub. Android fixes the
            // touch target at ACTION_DOWN and keeps sending the rest of the gesture to it.
            if (!OnInterceptTouchEvent(e))
            for (int i = children.Count - 1; i >= 0; i--)
                {
                    var c = children[i];
                    if (c.Visibility != ViewStates.Visible) continue;
                    float x = c.X - ScrollX, y = c.Y - ScrollY;
                    if (e.X >= x && e.X < x + c.Width && e.Y >= y && e.Y < y + c.Height)
                    {
                        e.OffsetLocation(-x, -y);
                        bool handled = c.DispatchTouchEvent(e);
                        e.OffsetLocation(x, y);
                        if (handled) return true;
                    }
                }
            return base.DispatchTouchEvent(e);
        }

        // ------------------------------------------------------------ layout params

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }

            public LayoutParams(Context c, IAttributeSet attrs)
            {
                Width = LayoutInflater.LayoutSize(attrs, "layout_width");
                Height = LayoutInflater.LayoutSize(attrs, "layout_height");
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }

            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                int all = LayoutInflater.Dimension(attrs, "layout_margin", 0);
                SetMargins(LayoutInflater.Dimension(attrs, "layout_marginLeft", all), LayoutInflater.Dimension(attrs, "layout_marginTop", all),
                    LayoutInflater.Dimension(attrs, "layout_marginRight", all), LayoutInflater.Dimension(attrs, "layout_marginBottom", all));
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }
}
