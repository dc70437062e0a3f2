// Stand-in for Android.Runtime.XAPeerMembers (Mono.Android): the JniPeerMembers of Xamarin.Android bindings.
using System;
using Java.Interop;

namespace Android.Runtime
{
    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType)
            : base(jniPeerTypeName, managedPeerType)
        {
        }
    }
}
