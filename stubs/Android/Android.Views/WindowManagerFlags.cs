// Stand-in for Android.Views.WindowManagerFlags (Mono.Android): window flags (real values).
using System;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        None = 0,
        NotTouchModal = 0x00000020,
        KeepScreenOn = 0x00000080,
        WatchOutsideTouch = 0x00040000,
        DismissKeyguard = 0x00400000,
        TurnScreenOn = 0x00200000,
    }
}
