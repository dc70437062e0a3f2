// Stand-in for Android.Views.GravityFlags (Mono.Android): gravity values (real values).
using System;

namespace Android.Views
{
    /// <summary>
    /// Holds only some of Mono.Android's GravityFlags members.
    /// </summary>
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17,
        FillHorizontal = 7,
        FillVertical = 112,
        Fill = 119,
        Start = 8388611,
        End = 8388613,
    }
}
