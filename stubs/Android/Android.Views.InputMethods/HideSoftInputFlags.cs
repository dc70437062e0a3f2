// Stand-in for Android.Views.InputMethods.HideSoftInputFlags (Mono.Android): soft keyboard hide flags (real values).
using System;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }
}
