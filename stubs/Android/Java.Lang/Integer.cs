// Stand-in for Java.Lang.Integer (Mono.Android): a boxed int; parsing follows Java (decimal, optional
// sign, NumberFormatException otherwise).
using System.Globalization;

namespace Java.Lang
{
    public sealed class Integer : Object
    {
        readonly int value;

        public Integer(int value) { this.value = value; }

        public Integer(string s) { value = ParseInt(s); }

        public int IntValue() => value;

        public static int ParseInt(string s)
        {
            if (s == null || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v) || s.Trim() != s)
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }
    }
}
