// Stand-in for Java.Interop.JniType (Java.Interop): a Java class, as JniPeerMembers.JniPeerType gives it.
namespace Java.Interop
{
    public sealed class JniType
    {
        internal JniType(string name) { Name = name; }

        public string Name { get; }

        // A global reference to the class (java.lang.Class), looked up on first use.
        public JniObjectReference PeerReference
        {
            get
            {
                if (!peerReference.IsValid)
                    peerReference = new JniObjectReference(JniHandles.NewRef(JavaClass.ForName(Name)));
                return peerReference;
            }
        }

        JniObjectReference peerReference;
    }
}
