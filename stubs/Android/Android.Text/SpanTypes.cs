// Stand-in for Android.Text.SpanTypes (Mono.Android): span flags (real values).
using System;

namespace Android.Text
{
    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33,
        Composing = 256,
    }
}
