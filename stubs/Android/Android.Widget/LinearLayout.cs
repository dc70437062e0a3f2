// Stand-in for Android.Widget.LinearLayout (Mono.Android): stacks its children in a row or a column;
// space left over goes to children by layout_weight.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs?.GetAttributeValue(LayoutInflater.AndroidNs, "orientation") == "vertical") Orientation = Orientation.Vertical;
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) { Gravity = gravity; RequestLayout(); }

        public void SetVerticalGravity(GravityFlags verticalGravity) { Gravity = (Gravity & ~GravityFlags.FillVertical) | (verticalGravity & GravityFlags.FillVertical); RequestLayout(); }

        public void SetHorizontalGravity(GravityFlags horizontalGravity) { Gravity = (Gravity & GravityFlags.FillVertical) | (horizontalGravity & ~GravityFlags.FillVertical); RequestLayout(); }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal ? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
                : new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        static float WeightOf(View v) => v.LayoutParameters is LayoutParams lp ? lp.Weight : 0f;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            bool vertical = Orientation == Orientation.Vertical;
            int used = 0, cross = 0;
            float totalWeight = 0;
            // First pass: children without weight take what they need.
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var m = Margins(c);
                float w = WeightOf(c);
                totalWeight += w;
                if (w > 0) continue;
                if (vertical) MeasureChildWithMargins(c, widthMeasureSpec, 0, heightMeasureSpec, used);
                else MeasureChildWithMargins(c, widthMeasureSpec, used, heightMeasureSpec, 0);
                used += vertical ? c.MeasuredHeight + m.t + m.b : c.MeasuredWidth + m.l + m.r;
                cross = Math.Max(cross, vertical ? c.MeasuredWidth + m.l + m.r : c.MeasuredHeight + m.t + m.b);
            }
            // Second pass: weighted children share the space left.
            int mainSpec = vertical ? heightMeasureSpec : widthMeasureSpec;
            int available = MeasureSpec.GetSize(mainSpec) - (vertical ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight);
            // Android first measures a weighted child that has a wrap_content or fixed size and
            // then adds its share to that size. Here the share is added only to a fixed layout
            // size, and wrap_content counts as 0.
            int left = MeasureSpec.GetMode(mainSpec) == MeasureSpecMode.Unspecified ? 0 : Math.Max(0, available - used);
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                float w = WeightOf(c);
                if (w <= 0) continue;
                var m = Margins(c);
                var lp = c.LayoutParameters;
                int share = (int)(left * w / totalWeight);
                int own = vertical ? Math.Max(0, lp.Height) : Math.Max(0, lp.Width);
                int main = MeasureSpec.MakeMeasureSpec(own + share - (vertical ? m.t + m.b : m.l + m.r), MeasureSpecMode.Exactly);
                if (vertical)
                    c.Measure(GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight + m.l + m.r, lp.Width), main);
                else
                    c.Measure(main, GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom + m.t + m.b, lp.Height));
                used += vertical ? c.MeasuredHeight + m.t + m.b : c.MeasuredWidth + m.l + m.r;
                cross = Math.Max(cross, vertical ? c.MeasuredWidth + m.l + m.r : c.MeasuredHeight + m.t + m.b);
            }
            int width = vertical ? cross : used, height = vertical ? used : cross;
            SetMeasuredDimension(GetDefaultSize(width + PaddingLeft + PaddingRight, widthMeasureSpec),
                GetDefaultSize(height + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        /// <summary>
        /// Children are stacked from the top left inside the padding. Neither Gravity nor a child's
        /// LayoutParams.Gravity moves them, unlike in Android's LinearLayout, which applies both.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            bool vertical = Orientation == Orientation.Vertical;
            int pos = vertical ? PaddingTop : PaddingLeft;
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var m = Margins(c);
                if (vertical)
                {
                    int x = PaddingLeft + m.l, y = pos + m.t;
                    c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
                    pos = y + c.MeasuredHeight + m.b;
                }
                else
                {
                    int x = pos + m.l, y = PaddingTop + m.t;
                    c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
                    pos = x + c.MeasuredWidth + m.r;
                }
            }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; }
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                string w = attrs?.GetAttributeValue(LayoutInflater.AndroidNs, "layout_weight");
                // Only layout_weight is read from XML here, not layout_gravity, which Android's
                // LayoutParams also reads.
                if (w != null) Weight = float.Parse(w, System.Globalization.CultureInfo.InvariantCulture);
            }

            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; } = GravityFlags.NoGravity;
        }
    }
}
