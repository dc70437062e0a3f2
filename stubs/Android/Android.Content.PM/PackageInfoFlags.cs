// Stand-in for Android.Content.PM.PackageInfoFlags (Mono.Android): PackageManager query flags (real values).
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        Signatures = 0x40,
        MatchDefaultOnly = 0x10000,
    }
}
