// Stand-in for Android.OS.SystemClock (Mono.Android): milliseconds since the stand-in device started.
using System.Diagnostics;

namespace Android.OS
{
    public sealed class SystemClock : Java.Lang.Object
    {
        static readonly Stopwatch sinceBoot = Stopwatch.StartNew();

        public static long UptimeMillis() => sinceBoot.ElapsedMilliseconds;

        public static long ElapsedRealtime() => sinceBoot.ElapsedMilliseconds;
    }
}
