// Stand-in for Java.Util.Locale (Mono.Android): a language/country/variant triple. The default locale
// follows the process's culture (LANG), or en_US when that is the invariant culture.
using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        private static Locale defaultLocale;

        public Locale(string language) : this(language, "", "") { }
        public Locale(string language, string country) : this(language, country, "") { }
        public Locale(string language, string country, string variant)
        {
            if (language == null || country == null || variant == null) throw new Java.Lang.NullPointerException();
            Language = language.ToLowerInvariant();
            Country = country.ToUpperInvariant();
            Variant = variant;
        }

        public string Language { get; }
        public string Country { get; }
        public string Variant { get; }

        public static Locale Default
        {
            get
            {
                if (defaultLocale == null)
                {
                    var c = CultureInfo.CurrentCulture;
                    if (string.IsNullOrEmpty(c.Name)) defaultLocale = new Locale("en", "US");
                    else
                    {
                        var parts = c.Name.Split('-');
                        // Only a two-letter last part becomes the country, so es-419 gives es with
                        // no country and zh-Hans-CN gives zh_CN; Java keeps numeric regions such
                        // as 419, and scripts.
                        defaultLocale = new Locale(parts[0], parts.Length > 1 && parts[parts.Length - 1].Length == 2 ? parts[parts.Length - 1] : "");
                    }
                }
                return defaultLocale;
            }
            set { defaultLocale = value ?? throw new Java.Lang.NullPointerException(); }
        }
    }
}
