// Stand-in for Android.Graphics.Typeface (Mono.Android): a font face, handed on to SkiaSharp's SKTypeface.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public class Typeface : Java.Lang.Object
    {
        internal SKTypeface SK { get; }

        public TypefaceStyle Style { get; }
        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        internal Typeface(SKTypeface sk, TypefaceStyle style)
        {
            SK = sk ?? SKTypeface.Default;
            Style = style;
        }

        private static SKFontStyle ToSk(TypefaceStyle style)
        {
            switch (style)
            {
                case TypefaceStyle.Bold: return SKFontStyle.Bold;
                case TypefaceStyle.Italic: return SKFontStyle.Italic;
                case TypefaceStyle.BoldItalic: return SKFontStyle.BoldItalic;
                default: return SKFontStyle.Normal;
            }
        }

        private static Typeface Family(string family, TypefaceStyle style) =>
            new Typeface(SKTypeface.FromFamilyName(family, ToSk(style)), style);

        /// <summary>
        /// Only these three preset faces exist: Android's DefaultBold and Monospace are absent.
        /// </summary>
        public static readonly Typeface Default = Family("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface SansSerif = Family("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface Serif = Family("serif", TypefaceStyle.Normal);

        // A face of the same family in the given style, as Typeface.create(family, style).
        public static Typeface Create(Typeface family, TypefaceStyle style) => Family((family ?? Default).SK.FamilyName, style);

        // Reads the font from the app's assets (AssetManager); an absent or unreadable font fails as on Android.
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            SKTypeface sk = null;
            try
            {
                using (Stream s = mgr.Open(path))
                {
                    var ms = new MemoryStream();
                    s.CopyTo(ms);
                    ms.Position = 0;
                    sk = SKTypeface.FromStream(ms);
                }
            }
            catch (IOException) { }
            if (sk == null) throw new Java.Lang.RuntimeException("Font asset not found " + path);
            return new Typeface(sk, TypefaceStyle.Normal);
        }
    }
}
