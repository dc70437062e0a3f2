/*
 * A ListView with fixed dialog styling: wrap-content size, a background drawable, and no padding,
 * divider or vertical scrollbar. It also draws the borderdvic drawable as a horizontal band across
 * its middle.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Media;

namespace DraveBex
{
    public class DialogListView : ListView
    {
        public DialogListView(Context context) :
                base(context)
        {
            Initialize();
        }

        public DialogListView(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            Initialize();
        }

        public DialogListView(Context context, IAttributeSet attrs, int defStyle) :
            base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
            LayoutParameters = new LayoutParams(ViewGroup.LayoutParams.WrapContent,
                                                      ViewGroup.LayoutParams.WrapContent);
            SetBackgroundResource(Resource.Drawable.borderdvicshadow);
            SetPadding(0, 0, 0, 0);
            // A transparent cache hint keeps the list from painting a solid color behind rows
            // while scrolling.
            CacheColorHint = Color.Transparent;
            this.Divider = null;
            VerticalScrollBarEnabled = false;
        }


        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // The drawable is fetched on every draw, and the using block disposes its wrapper
            // afterwards.
            using (Drawable drawable = Resources.GetDrawable(Resource.Drawable.borderdvic))
            {
                if (drawable != null)
                {
                    // The band is a fifth of the view's height and centered vertically. Height 500
                    // gives bounds from 250 − 50 = 200 to 300.
                    drawable.SetBounds(0, Height / 2 - Height / 10, Width, Height / 2 + Height / 10);
                    drawable.Draw(canvas);
                }
            }
        }

    }
}
