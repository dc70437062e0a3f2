// Stand-in for Android.Views.InputMethods.ShowFlags (Mono.Android): soft keyboard show flags (real values).
using System;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum ShowFlags
    {
        None = 0,
        Implicit = 1,
        Forced = 2,
    }
}
