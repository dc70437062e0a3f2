// Stand-in for Android.Widget.RelativeLayout (Mono.Android): places each child by its rules (below
// or right of a sibling, aligned to the parent's edges, centred) and margins.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        protected RelativeLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        /// <summary>
        /// Stored but never used in placing children, unlike Android's RelativeLayout, which
        /// applies gravity to the children.
        /// </summary>
        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) { Gravity = gravity; RequestLayout(); }

        public void SetVerticalGravity(GravityFlags verticalGravity) { Gravity = (Gravity & ~GravityFlags.FillVertical) | (verticalGravity & GravityFlags.FillVertical); RequestLayout(); }

        public void SetHorizontalGravity(GravityFlags horizontalGravity) { Gravity = (Gravity & GravityFlags.FillVertical) | (horizontalGravity & ~GravityFlags.FillVertical); RequestLayout(); }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        static int Rule(View v, LayoutRules rule) => v.LayoutParameters is LayoutParams lp ? lp.GetRule(rule) : 0;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int w = 0, h = 0;
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                // Every child is measured against the whole parent size. Android's RelativeLayout
                // narrows each child's measure to the room its rules leave it, for example right
                // of a sibling.
                MeasureChildWithMargins(c, widthMeasureSpec, 0, heightMeasureSpec, 0);
            }
            placed.Clear();
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var (x, y) = Place(c, 0, 0);
                var m = Margins(c);
                w = Math.Max(w, x + c.MeasuredWidth + m.r);
                h = Math.Max(h, y + c.MeasuredHeight + m.b);
            }
            SetMeasuredDimension(GetDefaultSize(w + PaddingRight, widthMeasureSpec), GetDefaultSize(h + PaddingBottom, heightMeasureSpec));
        }

        /// <summary>The position of a child inside a parent of the given size (0 while measuring).</summary>
        // Positions already worked out in this measure or layout pass: a cell placed right of one and below
        // another is reached through both, and without this a grid of chained rules takes exponential time.
        readonly Dictionary<View, (int x, int y)> placed = new Dictionary<View, (int x, int y)>();

        (int x, int y) Place(View c, int width, int height)
        {
            if (placed.TryGetValue(c, out var known)) return known;
            var result = PlaceOnce(c, width, height);
            placed[c] = result;
            return result;
        }

        (int x, int y) PlaceOnce(View c, int width, int height)
        {
            var m = Margins(c);
            int x = PaddingLeft + m.l, y = PaddingTop + m.t;
            // Placement honours only RightOf, Below, AlignParentRight, AlignParentBottom and the
            // centre rules; left and top are the default position anyway. Other rules a caller
            // adds, such as LeftOf, Above or AlignTop, are stored but change nothing, while
            // Android applies them.
            var rightOf = Sibling(Rule(c, LayoutRules.RightOf));
            if (rightOf != null) x = Place(rightOf, width, height).x + rightOf.MeasuredWidth + Margins(rightOf).r + m.l;
            var below = Sibling(Rule(c, LayoutRules.Below));
            if (below != null) y = Place(below, width, height).y + below.MeasuredHeight + Margins(below).b + m.t;
            if (width > 0)
            {
                if (Rule(c, LayoutRules.AlignParentRight) != 0) x = width - PaddingRight - m.r - c.MeasuredWidth;
                if (Rule(c, LayoutRules.CenterHorizontal) != 0 || Rule(c, LayoutRules.CenterInParent) != 0) x = (width - c.MeasuredWidth) / 2;
            }
            if (height > 0)
            {
                if (Rule(c, LayoutRules.AlignParentBottom) != 0) y = height - PaddingBottom - m.b - c.MeasuredHeight;
                if (Rule(c, LayoutRules.CenterVertical) != 0 || Rule(c, LayoutRules.CenterInParent) != 0) y = (height - c.MeasuredHeight) / 2;
            }
            return (x, y);
        }

        View Sibling(int id)
        {
            if (id == 0) return null;
            foreach (var c in Children) if (c.Id == id) return c;
            return null;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            placed.Clear();
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var (x, y) = Place(c, r - l, b - t);
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams r) foreach (var kv in r.rules) rules[kv.Key] = kv.Value;
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (attrs == null) return;
                // Of the rules that name a sibling, only layout_below and layout_toRightOf are
                // read from XML; Android also reads layout_above, layout_toLeftOf and the
                // layout_align rules.
                foreach (var (name, rule) in new[] { ("layout_below", LayoutRules.Below), ("layout_toRightOf", LayoutRules.RightOf) })
                {
                    string v = attrs.GetAttributeValue(LayoutInflater.AndroidNs, name);
                    if (v != null) rules[rule] = LayoutInflater.ResolveId(v);
                }
                foreach (var (name, rule) in new[] { ("layout_alignParentLeft", LayoutRules.AlignParentLeft), ("layout_alignParentTop", LayoutRules.AlignParentTop),
                    ("layout_alignParentRight", LayoutRules.AlignParentRight), ("layout_alignParentBottom", LayoutRules.AlignParentBottom),
                    ("layout_centerInParent", LayoutRules.CenterInParent), ("layout_centerHorizontal", LayoutRules.CenterHorizontal),
                    ("layout_centerVertical", LayoutRules.CenterVertical) })
                    if (attrs.GetAttributeValue(LayoutInflater.AndroidNs, name) == "true") rules[rule] = -1;
            }

            /// <summary>A rule with no subject (align to parent, centre): RelativeLayout.TRUE.</summary>
            public void AddRule(LayoutRules verb) { rules[verb] = -1; }

            /// <summary>A rule relative to a sibling, given by its id.</summary>
            public void AddRule(LayoutRules verb, int subject) { rules[verb] = subject; }

            public int GetRule(LayoutRules verb) => rules.TryGetValue(verb, out int v) ? v : 0;
        }
    }
}
