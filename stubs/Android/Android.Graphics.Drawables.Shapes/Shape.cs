// Stand-in for Android.Graphics.Drawables.Shapes.Shape (Mono.Android): the base of drawable shapes.
// The project only imports the namespace.
namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
        public abstract void Draw(Canvas canvas, Paint paint);
    }
}
