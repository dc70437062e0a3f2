// Stand-in for Java.Util.Date (Mono.Android): an instant, in milliseconds since the epoch.
using System;

namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        public Date() : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }
        public Date(long date) { Time = date; }

        public long Time { get; set; }

        internal DateTime ToLocal() => DateTimeOffset.FromUnixTimeMilliseconds(Time).LocalDateTime;

        public override bool Equals(object obj) => obj is Date d && d.Time == Time;
        public override int GetHashCode() => Time.GetHashCode();
        public override string ToString() => ToLocal().ToString("ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture);
    }
}
