// Stand-in for Java.Text.SimpleDateFormat (Mono.Android): formats a Date by a java.text pattern,
// translated to a .NET custom date format.
using System.Text;

namespace Java.Text
{
    public class SimpleDateFormat : Java.Lang.Object
    {
        private readonly string netPattern;

        public SimpleDateFormat(string pattern)
        {
            if (pattern == null) throw new Java.Lang.NullPointerException();
            netPattern = Translate(pattern);
        }

        public string Format(Java.Util.Date date) => date.ToLocal().ToString(netPattern, System.Globalization.CultureInfo.InvariantCulture);

        // java.text letters to .NET: y M d H h m s keep their meaning; S -> f, E -> ddd, a -> tt; '...' quotes;
        // every other character is literal.
        private static string Translate(string p)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                if (c == '\'')
                {
                    int end = p.IndexOf('\'', i + 1);
                    if (end == i + 1) { sb.Append("\\'"); i++; continue; }
                    if (end < 0) end = p.Length;
                    foreach (char q in p.Substring(i + 1, end - i - 1)) sb.Append('\\').Append(q);
                    i = end;
                    continue;
                }
                int run = 1;
                while (i + run < p.Length && p[i + run] == c) run++;
                switch (c)
                {
                    case 'y': case 'M': case 'd': case 'H': case 'h': case 'm': case 's':
                        sb.Append(c, run); break;
                    case 'S': sb.Append('f', run); break;
                    case 'E': sb.Append(run >= 4 ? "dddd" : "ddd"); break;
                    case 'a': sb.Append("tt"); break;
                    default:
                        for (int k = 0; k < run; k++)
                        {
                            if (char.IsLetterOrDigit(c) || c == '%' || c == '\\' || c == '"' || c == ':' || c == '/') sb.Append('\\');
                            sb.Append(c);
                        }
                        break;
                }
                i += run - 1;
            }
            return sb.ToString();
        }
    }
}
