// Stand-in for Android.Text.Style.StyleSpan (Mono.Android): bold/italic over a range of text.
namespace Android.Text.Style
{
    public class StyleSpan : Java.Lang.Object
    {
        public StyleSpan(Android.Graphics.TypefaceStyle style) { Style = style; }

        public Android.Graphics.TypefaceStyle Style { get; }
    }
}
