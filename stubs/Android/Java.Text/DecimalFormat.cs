// Stand-in for Java.Text.DecimalFormat (Mono.Android): formats numbers by a java.text pattern such as "#.0"
// (the same digits syntax as a .NET custom numeric format), with the default locale's symbols and
// java's half-even rounding.
using System;
using System.Globalization;

namespace Java.Text
{
    public class DecimalFormat : Java.Lang.Object
    {
        private readonly string pattern;

        public DecimalFormat(string pattern)
        {
            this.pattern = pattern ?? throw new Java.Lang.NullPointerException();
        }

        public string Format(double number)
        {
            int dot = pattern.IndexOf('.');
            int decimals = 0;
            if (dot >= 0) for (int i = dot + 1; i < pattern.Length && (pattern[i] == '0' || pattern[i] == '#'); i++) decimals++;
            double rounded = Math.Round(number, Math.Min(decimals, 15), MidpointRounding.ToEven);
            return rounded.ToString(pattern, Culture());
        }

        private static CultureInfo Culture()
        {
            var l = Java.Util.Locale.Default;
            try { return CultureInfo.GetCultureInfo(l.Country.Length > 0 ? l.Language + "-" + l.Country : l.Language); }
            catch (CultureNotFoundException) { return CultureInfo.InvariantCulture; }
        }
    }
}
