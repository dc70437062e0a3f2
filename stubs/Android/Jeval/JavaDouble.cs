// Stand-in for java.lang.Double's toString and parseDouble on the "Java side" (the jeval jar's results are
// Java's doubles as text: "14.0", "0.1", "1.0E7", "NaN", "Infinity").
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Jeval
{
    internal static class JavaDouble
    {
        static readonly Regex number = new Regex(@"^[+-]?(NaN|Infinity|((\d+\.?\d*|\.\d+)([eE][+-]?\d+)?)[fFdD]?)$");

        // Double.parseDouble: a FormatException (java.lang.NumberFormatException) for anything else.
        public static double Parse(string text)
        {
            // Trim removes any Unicode white space, while Java's parseDouble trims only characters
            // up to U+0020, so a no-break space around a number parses here but not there.
            string s = text == null ? null : text.Trim();
            // Null throws FormatException here; Java's Double.parseDouble(null) throws
            // NullPointerException. Hexadecimal input such as 0x1p3, which Java accepts, does not
            // match the pattern and also throws.
            if (s == null || !number.IsMatch(s))
                throw new FormatException("For input string: \"" + text + "\"");
            s = s.TrimEnd('f', 'F', 'd', 'D');
            if (s.EndsWith("NaN"))
                return double.NaN;
            if (s.EndsWith("Infinity"))
                return s[0] == '-' ? double.NegativeInfinity : double.PositiveInfinity;
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static bool TryParse(string text, out double value)
        {
            try {
                value = Parse(text);
                return true;
            } catch (FormatException) {
                value = 0;
                return false;
            }
        }

        // Double.toString: the shortest digits that give the value back; plain for 10^-3 <= |d| < 10^7,
        // otherwise computerized scientific notation (d.dddE±n).
        public static string ToString(double d)
        {
            if (double.IsNaN(d))
                return "NaN";
            if (double.IsInfinity(d))
                return d > 0 ? "Infinity" : "-Infinity";
            if (d == 0)
                return BitConverter.DoubleToInt64Bits(d) < 0 ? "-0.0" : "0.0";
            string sign = d < 0 ? "-" : "";
            // Shortest round-trip digits and the decimal exponent: value = 0.DIGITS x 10^exponent.
            string shortest = Math.Abs(d).ToString("R", CultureInfo.InvariantCulture);
            int e = shortest.IndexOfAny(new[] { 'E', 'e' });
            string mantissa = e < 0 ? shortest : shortest.Substring(0, e);
            int exponent = e < 0 ? 0 : int.Parse(shortest.Substring(e + 1), CultureInfo.InvariantCulture);
            int point = mantissa.IndexOf('.');
            string digits = mantissa.Replace(".", "");
            exponent += point < 0 ? mantissa.Length : point;
            int lead = 0;
            while (lead < digits.Length - 1 && digits[lead] == '0') {
                lead++;
                exponent--;
            }
            digits = digits.Substring(lead).TrimEnd('0');
            if (digits.Length == 0)
                digits = "0";
            double abs = Math.Abs(d);
            if (abs >= 1e-3 && abs < 1e7) {
                if (exponent <= 0)
                    return sign + "0." + new string('0', -exponent) + digits;
                if (digits.Length <= exponent)
                    return sign + digits + new string('0', exponent - digits.Length) + ".0";
                return sign + digits.Substring(0, exponent) + "." + digits.Substring(exponent);
            }
            string fraction = digits.Length > 1 ? digits.Substring(1) : "0";
            return sign + digits[0] + "." + fraction + "E" + (exponent - 1).ToString(CultureInfo.InvariantCulture);
        }
    }
}
