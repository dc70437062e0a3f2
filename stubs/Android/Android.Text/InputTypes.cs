// Stand-in for Android.Text.InputTypes (Mono.Android): the kind of text a field takes (real values).
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        TextVariationPassword = 128,
        NumberVariationPassword = 16,
        TextFlagNoSuggestions = 524288,
    }
}
