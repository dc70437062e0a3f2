// Stand-in for Android.Graphics.Drawables.ColorDrawable (Mono.Android): a Drawable filled with one colour.
namespace Android.Graphics.Drawables
{
    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }

        public Color Color { get; set; }

        public override void Draw(Canvas canvas)
        {
            canvas.Save();
            canvas.ClipRect(Bounds);
            canvas.DrawColor(Color);
            canvas.Restore();
        }
    }
}
