// Stand-in for Android.Graphics.Color (Mono.Android): an ARGB colour value, with Xamarin's named colours.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        private int argb;

        public Color(int argb) { this.argb = argb; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { argb = ((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF); }

        public byte A { get => (byte)((argb >> 24) & 0xFF); set => argb = (argb & 0x00FFFFFF) | (value << 24); }
        public byte R { get => (byte)((argb >> 16) & 0xFF); set => argb = (int)((argb & 0xFF00FFFF) | (uint)(value << 16)); }
        public byte G { get => (byte)((argb >> 8) & 0xFF); set => argb = (int)((argb & 0xFFFF00FF) | (uint)(value << 8)); }
        public byte B { get => (byte)(argb & 0xFF); set => argb = (int)((argb & 0xFFFFFF00) | value); }

        public int ToArgb() => argb;

        public static implicit operator int(Color c) => c.argb;
        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue, 255);
        public static int GetAlphaComponent(int color) => (color >> 24) & 0xFF;
        public static int GetRedComponent(int color) => (color >> 16) & 0xFF;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xFF;
        public static int GetBlueComponent(int color) => color & 0xFF;

        // android.graphics.Color.parseColor: #RRGGBB, #AARRGGBB or one of the names Android knows.
        public static Color ParseColor(string colorString)
        {
            // Null and the empty string give IllegalArgumentException here. Android's parseColor
            // reads the first character before anything else, so on Android null throws
            // NullPointerException and an empty string throws StringIndexOutOfBoundsException.
            if (colorString == null) throw new Java.Lang.IllegalArgumentException("Unknown color");
            if (colorString.Length > 0 && colorString[0] == '#')
            {
                string hex = colorString.Substring(1);
                if ((hex.Length == 6 || hex.Length == 8) && uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
                {
                    if (hex.Length == 6) v |= 0xFF000000;
                    return new Color((int)v);
                }
                throw new Java.Lang.IllegalArgumentException("Unknown color");
            }
            switch (colorString.ToLowerInvariant())
            {
                case "black": return new Color(unchecked((int)0xFF000000));
                case "darkgray": case "darkgrey": return new Color(unchecked((int)0xFF444444));
                case "gray": case "grey": return new Color(unchecked((int)0xFF888888));
                case "lightgray": case "lightgrey": return new Color(unchecked((int)0xFFCCCCCC));
                case "white": return new Color(unchecked((int)0xFFFFFFFF));
                case "red": return new Color(unchecked((int)0xFFFF0000));
                case "green": return new Color(unchecked((int)0xFF00FF00));
                case "blue": return new Color(unchecked((int)0xFF0000FF));
                case "yellow": return new Color(unchecked((int)0xFFFFFF00));
                case "cyan": case "aqua": return new Color(unchecked((int)0xFF00FFFF));
                case "magenta": case "fuchsia": return new Color(unchecked((int)0xFFFF00FF));
                case "lime": return new Color(unchecked((int)0xFF00FF00));
                case "maroon": return new Color(unchecked((int)0xFF800000));
                case "navy": return new Color(unchecked((int)0xFF000080));
                case "olive": return new Color(unchecked((int)0xFF808000));
                case "purple": return new Color(unchecked((int)0xFF800080));
                case "silver": return new Color(unchecked((int)0xFFC0C0C0));
                case "teal": return new Color(unchecked((int)0xFF008080));
            }
            throw new Java.Lang.IllegalArgumentException("Unknown color");
        }

        // Xamarin's named colours carry the .NET (System.Drawing) values.
        private static Color Known(uint v) => new Color(unchecked((int)v));
        /// <summary>
        /// Only these named colours exist in this stub. Xamarin's Color has every .NET named
        /// colour.
        /// </summary>
        public static Color Transparent => Known(0x00FFFFFF);
        public static Color Black => Known(0xFF000000);
        public static Color White => Known(0xFFFFFFFF);
        public static Color Gray => Known(0xFF808080);
        public static Color Red => Known(0xFFFF0000);
        public static Color Green => Known(0xFF008000);
        public static Color Blue => Known(0xFF0000FF);
        public static Color Cyan => Known(0xFF00FFFF);
        public static Color Orange => Known(0xFFFFA500);
        public static Color DarkBlue => Known(0xFF00008B);
        public static Color LightSkyBlue => Known(0xFF87CEFA);
        public static Color LightYellow => Known(0xFFFFFFE0);
        public static Color Turquoise => Known(0xFF40E0D0);
        public static Color DarkTurquoise => Known(0xFF00CED1);
        public static Color Goldenrod => Known(0xFFDAA520);
        public static Color ForestGreen => Known(0xFF228B22);
        public static Color Yellow => Known(0xFFFFFF00);
        public static Color LightBlue => Known(0xFFADD8E6);
        public static Color WhiteSmoke => Known(0xFFF5F5F5);
    }
}
