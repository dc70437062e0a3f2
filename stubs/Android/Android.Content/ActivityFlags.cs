// Stand-in for Android.Content.ActivityFlags (Mono.Android): Intent launch flags (real values).
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x00000001,
        GrantWriteUriPermission = 0x00000002,
        NewTask = 0x10000000,
    }
}
