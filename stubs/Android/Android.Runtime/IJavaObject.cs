// Stand-in for Android.Runtime.IJavaObject (Mono.Android): a .NET peer of a Java object.
using System;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }
}
