// Stand-in for Java.Lang.Long (Mono.Android): a boxed long; Decode reads decimal, 0x/# hex and 0 octal, as Java does.
using System;
using System.Globalization;

namespace Java.Lang
{
    public sealed class Long : Object
    {
        readonly long value;

        public Long(long value) { this.value = value; }

        public static explicit operator long(Long l) => l.value;

        public static Long Decode(string nm)
        {
            if (string.IsNullOrEmpty(nm)) throw new NumberFormatException("Zero length string");
            string s = nm;
            bool negative = s[0] == '-';
            if (s[0] == '-' || s[0] == '+') s = s.Substring(1);
            // Unlike Java, 0xffffffffffffffff gives -1 instead of throwing, and
            // -9223372036854775808 throws, because its digits overflow before the sign is applied.
            try
            {
                long v;
                if (s.StartsWith("0x") || s.StartsWith("0X")) v = Convert.ToInt64(s.Substring(2), 16);
                else if (s.StartsWith("#")) v = Convert.ToInt64(s.Substring(1), 16);
                else if (s.Length > 1 && s[0] == '0') v = Convert.ToInt64(s.Substring(1), 8);
                else v = long.Parse(s, NumberStyles.None, CultureInfo.InvariantCulture);
                return new Long(negative ? -v : v);
            }
            catch (System.Exception) { throw new NumberFormatException("For input string: \"" + nm + "\""); }
        }
    }
}
