// Stand-in for Android.Graphics.Paint (Mono.Android): style, colour and text settings for drawing,
// handed on to SkiaSharp's SKPaint/SKFont when a Canvas draws or text is measured.
using SkiaSharp;

namespace Android.Graphics
{
    public class Paint : Java.Lang.Object
    {
        public enum Style { Fill = 0, Stroke = 1, FillAndStroke = 2 }
        public enum Align { Left = 0, Center = 1, Right = 2 }
        public enum Join { Miter = 0, Round = 1, Bevel = 2 }
        public enum Cap { Butt = 0, Round = 1, Square = 2 }

        public class FontMetrics : Java.Lang.Object
        {
            public float Top;
            public float Ascent;
            public float Descent;
            public float Bottom;
            public float Leading;
        }

        private Style style = Style.Fill;

        public Paint() : this((PaintFlags)0) { }
        public Paint(PaintFlags flags) { Flags = flags; }

        public PaintFlags Flags { get; set; }
        public Color Color { get; set; } = Color.Black;
        public int Alpha { get => Color.A; set { var c = Color; c.A = (byte)(value & 0xFF); Color = c; } }
        public float StrokeWidth { get; set; }
        public float StrokeMiter { get; set; } = 4f;
        public Join StrokeJoin { get; set; } = Join.Miter;
        public Cap StrokeCap { get; set; } = Cap.Butt;
        private float textSize = 12f;
        // Skia keeps text sizes at 0 or above.
        public float TextSize { get => textSize; set => textSize = value < 0 ? 0 : value; }
        public Align TextAlign { get; set; } = Align.Left;
        public float TextSkewX { get; set; }
        public Typeface Typeface { get; set; }
        public Shader Shader { get; set; }
        public ColorFilter ColorFilter { get; set; }

        public bool AntiAlias { get => Has(PaintFlags.AntiAlias); set => SetFlag(PaintFlags.AntiAlias, value); }
        public bool Dither { get => Has(PaintFlags.Dither); set => SetFlag(PaintFlags.Dither, value); }
        public bool FilterBitmap { get => Has(PaintFlags.FilterBitmap); set => SetFlag(PaintFlags.FilterBitmap, value); }
        public bool FakeBoldText { get => Has(PaintFlags.FakeBoldText); set => SetFlag(PaintFlags.FakeBoldText, value); }
        public bool UnderlineText { get => Has(PaintFlags.UnderlineText); set => SetFlag(PaintFlags.UnderlineText, value); }
        public bool StrikeThruText { get => Has(PaintFlags.StrikeThruText); set => SetFlag(PaintFlags.StrikeThruText, value); }

        private bool Has(PaintFlags f) => (Flags & f) != 0;
        private void SetFlag(PaintFlags f, bool on) { Flags = on ? Flags | f : Flags & ~f; }

        public void SetStyle(Style s) { style = s; }
        public Typeface SetTypeface(Typeface typeface) { Typeface = typeface; return typeface; }
        public Shader SetShader(Shader shader) { Shader = shader; return shader; }
        public ColorFilter SetColorFilter(ColorFilter filter) { ColorFilter = filter; return filter; }

        /// <summary>
        /// Android throws IllegalArgumentException for null text, while this stub returns 0.
        /// </summary>
        public float MeasureText(string text) => text == null ? 0 : ToSkFont().MeasureText(text);

        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            // Here a bad start or end throws ArgumentOutOfRangeException from Substring, where
            // Android throws an IndexOutOfBoundsException.
            ToSkFont().MeasureText(text.Substring(start, end - start), out SKRect r);
            bounds.Set((int)System.Math.Floor(r.Left), (int)System.Math.Floor(r.Top), (int)System.Math.Ceiling(r.Right), (int)System.Math.Ceiling(r.Bottom));
        }

        public float GetFontMetrics(FontMetrics metrics)
        {
            float spacing = ToSkFont().GetFontMetrics(out SKFontMetrics m);
            if (metrics != null)
            {
                metrics.Top = m.Top; metrics.Ascent = m.Ascent; metrics.Descent = m.Descent;
                metrics.Bottom = m.Bottom; metrics.Leading = m.Leading;
            }
            return spacing;
        }

        public float Descent() { ToSkFont().GetFontMetrics(out SKFontMetrics m); return m.Descent; }

        internal SKFont ToSkFont()
        {
            var font = new SKFont((Typeface ?? Typeface.Default).SK, TextSize);
            font.SkewX = TextSkewX;
            font.Embolden = FakeBoldText;
            font.Edging = AntiAlias ? SKFontEdging.Antialias : SKFontEdging.Alias;
            return font;
        }

        internal SKPaint ToSkPaint()
        {
            var p = new SKPaint
            {
                Color = new SKColor((uint)Color.ToArgb()),
                IsAntialias = AntiAlias,
                StrokeWidth = StrokeWidth,
                StrokeMiter = StrokeMiter,
                Style = style == Style.Fill ? SKPaintStyle.Fill : style == Style.Stroke ? SKPaintStyle.Stroke : SKPaintStyle.StrokeAndFill,
                StrokeJoin = StrokeJoin == Join.Round ? SKStrokeJoin.Round : StrokeJoin == Join.Bevel ? SKStrokeJoin.Bevel : SKStrokeJoin.Miter,
                StrokeCap = StrokeCap == Cap.Round ? SKStrokeCap.Round : StrokeCap == Cap.Square ? SKStrokeCap.Square : SKStrokeCap.Butt,
            };
            if (Shader != null) p.Shader = Shader.ToSk();
            if (ColorFilter != null) p.ColorFilter = ColorFilter.ToSk();
            return p;
        }
    }
}
