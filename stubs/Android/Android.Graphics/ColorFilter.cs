// Stand-in for Android.Graphics.ColorFilter (Mono.Android): the base of colour filters (SKColorFilter).
using SkiaSharp;

namespace Android.Graphics
{
    public class ColorFilter : Java.Lang.Object
    {
        internal virtual SKColorFilter ToSk() => null;
    }
}
