// Stand-in for Android.Widget.GridView (Mono.Android): item views in rows of NumColumns columns.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            string n = attrs?.GetAttributeValue(LayoutInflater.AndroidNs, "numColumns");
            if (n != null && int.TryParse(n, out int cols)) NumColumns = cols;
        }

        /// <summary>Columns; -1 (auto_fit) fits as many columns of ColumnWidth as the width holds.</summary>
        internal int NumColumns { get; set; } = 1;

        public int ColumnWidth { get; private set; }
        public int HorizontalSpacing { get; private set; }

        public void SetColumnWidth(int columnWidth) { ColumnWidth = columnWidth; RequestLayout(); }
        public void SetHorizontalSpacing(int horizontalSpacing) { HorizontalSpacing = horizontalSpacing; RequestLayout(); }

        public int VerticalSpacing { get; private set; }

        public void SetVerticalSpacing(int verticalSpacing) { VerticalSpacing = verticalSpacing; RequestLayout(); }

        int Columns(int width) =>
            NumColumns > 0 ? NumColumns : Math.Max(1, ColumnWidth > 0 ? (width + HorizontalSpacing) / (ColumnWidth + HorizontalSpacing) : 1);

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int width = MeasureSpec.GetSize(widthMeasureSpec);
            int cols = Columns(width);
            int colWidth = ColumnWidth > 0 ? ColumnWidth : Math.Max(0, (width - (cols - 1) * HorizontalSpacing) / cols);
            int h = 0, rowH = 0, i = 0;
            foreach (var c in Children)
            {
                c.Measure(MeasureSpec.MakeMeasureSpec(colWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                rowH = Math.Max(rowH, c.MeasuredHeight);
                if (++i % cols == 0) { h += rowH; rowH = 0; }
            }
            h += rowH;
            SetMeasuredDimension(GetDefaultSize(width, widthMeasureSpec), GetDefaultSize(h, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int cols = Columns(r - l);
            int x = 0, y = 0, rowH = 0, i = 0;
            foreach (var c in Children)
            {
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
                rowH = Math.Max(rowH, c.MeasuredHeight);
                x += c.MeasuredWidth + HorizontalSpacing;
                // Rows follow one another with no VerticalSpacing between them, in OnMeasure too,
                // and padding is ignored; Android's GridView puts VerticalSpacing between rows and
                // lays items out inside its padding.
                if (++i % cols == 0) { x = 0; y += rowH; rowH = 0; }
            }
        }
    }
}
