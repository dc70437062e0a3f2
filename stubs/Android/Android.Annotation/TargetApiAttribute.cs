// Stand-in for Android.Annotation.TargetApiAttribute (Mono.Android). The project imports
// Android.Annotation but uses none of its types; this attribute is here so that the namespace
// exists, as in Mono.Android.
using System;

namespace Android.Annotation
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TargetApiAttribute : Attribute
    {
    }
}
