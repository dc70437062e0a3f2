// Stand-in for Android.Views.SoftInput (Mono.Android): soft keyboard modes of a window (real values).
using System;

namespace Android.Views
{
    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateHidden = 2,
        StateAlwaysHidden = 3,
    }
}
