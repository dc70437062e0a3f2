// Stand-in for Android.Content.PM.ApplicationInfoFlags (Mono.Android): ApplicationInfo.flags (real values).
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum ApplicationInfoFlags
    {
        Debuggable = 2,
    }
}
