// Stand-in for Java.Interop.IJavaPeerable (Java.Interop): a .NET object that is the peer of a Java object.
using System;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }
}
