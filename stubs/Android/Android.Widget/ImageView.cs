// Stand-in for Android.Widget.ImageView (Mono.Android): shows a bitmap or drawable.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            int src = Android.Runtime.ResourceIdManager.IdOfReference(attrs?.GetAttributeValue(LayoutInflater.AndroidNs, "src"), "drawable");
            if (src != 0) SetImageResource(src);
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public Drawable Drawable { get; private set; }

        public void SetImageDrawable(Drawable drawable) { Drawable = drawable; RequestLayout(); Invalidate(); }

        public void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Context?.Resources, bm));

        public void SetImageResource(int resId) => SetImageDrawable(Resources.LoadDrawable(resId));

        internal override int ContentWidth => Drawable != null ? System.Math.Max(0, Drawable.IntrinsicWidth) : 0;
        internal override int ContentHeight => Drawable != null ? System.Math.Max(0, Drawable.IntrinsicHeight) : 0;

        protected override void OnDraw(Canvas canvas)
        {
            if (Drawable == null) return;
            // Stretches the drawable to the whole padded area, whatever its aspect ratio;
            // Android's ImageView keeps the aspect ratio by default (FIT_CENTER) and follows
            // ScaleType, which this stub lacks.
            Drawable.SetBounds(PaddingLeft, PaddingTop, Width - PaddingRight, Height - PaddingBottom);
            Drawable.Draw(canvas);
        }
    }
}
