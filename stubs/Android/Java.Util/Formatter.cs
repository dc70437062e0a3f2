// Stand-in for Java.Util.Formatter (Mono.Android): printf-style formatting into a StringBuilder.
// FormatJava does java.util.Formatter's conversions (%d %s %f %x %X %c %b %e %%, %n; flags - 0 + , space;
// width and precision; argument indexes n$).
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Java.Util
{
    public sealed class Formatter : Java.Lang.Object
    {
        private readonly Java.Lang.StringBuilder output;
        private readonly Locale locale;

        public Formatter(Java.Lang.StringBuilder sb, Locale l)
        {
            output = sb ?? new Java.Lang.StringBuilder();
            locale = l;
        }

        public Formatter Format(string format, params object[] args)
        {
            output.Append(FormatJava(locale, format, args));
            return this;
        }

        public override string ToString() => output.ToString();

        /// <summary>
        /// A lone % with no conversion letter after it stays in the output as text, where Java
        /// throws UnknownFormatConversionException.
        /// </summary>
        private static readonly Regex Spec = new Regex(@"%(\d+\$)?([-#+ 0,(]*)(\d+)?(\.\d+)?([a-zA-Z%])");

        internal static string FormatJava(Locale l, string format, object[] args)
        {
            args = args ?? new object[0];
            CultureInfo culture = CultureInfo.InvariantCulture;
            if (l != null && l.Language.Length > 0)
            {
                try { culture = CultureInfo.GetCultureInfo(l.Country.Length > 0 ? l.Language + "-" + l.Country : l.Language); }
                catch (CultureNotFoundException) { }
            }
            int next = 0;
            return Spec.Replace(format, m =>
            {
                char conv = m.Groups[5].Value[0];
                if (conv == '%') return "%";
                if (conv == 'n') return "\n";
                string flags = m.Groups[2].Value;
                int width = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
                int precision = m.Groups[4].Success ? int.Parse(m.Groups[4].Value.Substring(1)) : -1;
                int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value.TrimEnd('$')) - 1 : next++;
                if (index >= args.Length) throw new Java.Lang.IllegalArgumentException("Format specifier '" + m.Value + "'");
                object arg = args[index];
                string s;
                switch (conv)
                {
                    case 'd':
                        // A double or string argument is converted to long here, where Java's %d
                        // throws IllegalFormatConversionException.
                        long v = Convert.ToInt64(arg, CultureInfo.InvariantCulture);
                        s = Math.Abs((decimal)v).ToString(flags.Contains(",") ? "#,0" : "0", culture);
                        if (v < 0) s = (flags.Contains("(") ? "(" : "-") + s + (flags.Contains("(") ? ")" : "");
                        else if (flags.Contains("+")) s = "+" + s;
                        else if (flags.Contains(" ")) s = " " + s;
                        break;
                    case 'x': case 'X':
                        s = arg is int i32 ? i32.ToString("x") : arg is short i16 ? i16.ToString("x") : arg is sbyte i8 ? i8.ToString("x") : Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString("x");
                        if (conv == 'X') s = s.ToUpperInvariant();
                        break;
                    case 'f':
                        s = Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString((flags.Contains(",") ? "#,0." : "0.") + new string('0', precision < 0 ? 6 : precision), culture).TrimEnd(precision == 0 ? '.' : '\0');
                        if (flags.Contains("+") && !s.StartsWith("-")) s = "+" + s;
                        break;
                    case 'e': case 'E':
                        s = Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString((conv == 'e' ? "0." + new string('0', precision < 0 ? 6 : precision) + "e+00" : "0." + new string('0', precision < 0 ? 6 : precision) + "E+00"), culture);
                        break;
                    case 'c': s = arg is int ci ? char.ConvertFromUtf32(ci) : Convert.ToString(arg, CultureInfo.InvariantCulture); break;
                    case 'b': case 'B': s = arg == null ? "false" : arg is bool b ? (b ? "true" : "false") : "true"; if (conv == 'B') s = s.ToUpperInvariant(); break;
                    case 's': case 'S':
                        s = arg == null ? "null" : arg is bool bb ? (bb ? "true" : "false") : Convert.ToString(arg, CultureInfo.InvariantCulture);
                        if (precision >= 0 && s.Length > precision) s = s.Substring(0, precision);
                        if (conv == 'S') s = s.ToUpperInvariant();
                        break;
                    default:
                        throw new Java.Lang.IllegalArgumentException("Conversion = '" + conv + "'");
                }
                // Flags that Java rejects for a conversion, such as 0 with %s or # with %d, are
                // ignored here, so padding falls back to spaces instead of throwing.
                if (s.Length < width)
                {
                    if (flags.Contains("-")) s = s.PadRight(width);
                    else if (flags.Contains("0") && "dxXfeE".IndexOf(conv) >= 0)
                    {
                        int sign = s.Length > 0 && (s[0] == '-' || s[0] == '+' || s[0] == ' ') ? 1 : 0;
                        s = s.Substring(0, sign) + new string('0', width - s.Length) + s.Substring(sign);
                    }
                    else s = s.PadLeft(width);
                }
                return s;
            });
        }
    }
}
