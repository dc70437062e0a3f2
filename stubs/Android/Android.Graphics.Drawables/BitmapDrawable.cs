// Stand-in for Android.Graphics.Drawables.BitmapDrawable (Mono.Android): a Drawable holding a Bitmap.
namespace Android.Graphics.Drawables
{
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable() { }
        /// <summary>
        /// res is ignored, so the intrinsic size is not scaled by density as on Android.
        /// </summary>
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }

        public Bitmap Bitmap { get; }
        public Paint Paint { get; } = new Paint(PaintFlags.FilterBitmap | PaintFlags.Dither);

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;

        public override void Draw(Canvas canvas)
        {
            if (Bitmap != null && !Bitmap.IsRecycled) canvas.DrawBitmap(Bitmap, null, Bounds, Paint);
        }
    }
}
