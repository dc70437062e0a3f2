// Stand-in for Android.Content.ActivityFlags (Mono.Android): Intent launch flags (real values).
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
    }
}
