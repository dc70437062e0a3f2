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
    }
}
