// Stand-in for Android.Runtime.GeneratedEnumAttribute (Mono.Android): marks a parameter whose enum type
// the binding generator made from Java int constants.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
