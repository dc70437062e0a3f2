// Stand-in for Java.Interop.JniPeerMembers (Java.Interop): a binding type's way to its Java class. Each
// call is routed, by the Java class name and the member's JNI signature, to the "Java side" (JniCalls).
using System;

namespace Java.Interop
{
    public class JniPeerMembers
    {
        JniType jniPeerType;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            if (string.IsNullOrEmpty(jniPeerTypeName))
                throw new ArgumentNullException(nameof(jniPeerTypeName));
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType ?? throw new ArgumentNullException(nameof(managedPeerType));
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }

        public JniType JniPeerType => jniPeerType ?? (jniPeerType = new JniType(JniPeerTypeName));

        static object Self(IJavaPeerable self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));
            return JniHandles.Get(self.PeerReference.Handle);
        }

        public sealed unsafe class JniInstanceMethods
        {
            readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

            // new <JniPeerTypeName>(args); the result is a local reference for SetHandle.
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                object[] args = JniCalls.ReadArguments(constructorSignature, parameters);
                // declaringType is ignored: the new object is always of JniPeerTypeName's class,
                // whereas Java.Interop picks the Java class from declaringType.
                object created = JniCalls.NewObject(members.JniPeerTypeName, constructorSignature, args);
                return new JniObjectReference(JniHandles.NewRef(created));
            }

            // The Java constructor already ran in StartCreateInstance.
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
                if (self == null || !self.PeerReference.IsValid)
                    throw new ArgumentException("The instance was not created", nameof(self));
            }

            object Invoke(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                JniCalls.SplitMember(encodedMember, out string name, out string signature);
                object target = Self(self);
                return JniCalls.CallMethod(target, name, signature, JniCalls.ReadArguments(signature, parameters));
            }

            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => new JniObjectReference(JniHandles.NewRef(Invoke(encodedMember, self, parameters)));

            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => Invoke(encodedMember, self, parameters);

            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => (bool) Invoke(encodedMember, self, parameters);

            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => (int) Invoke(encodedMember, self, parameters);

            public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
                => (double) Invoke(encodedMember, self, parameters);
        }

        public sealed unsafe class JniStaticMethods
        {
            readonly JniPeerMembers members;

            internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
            {
                JniCalls.SplitMember(encodedMember, out string name, out string signature);
                object[] args = JniCalls.ReadArguments(signature, parameters);
                return new JniObjectReference(JniHandles.NewRef(JniCalls.CallStaticMethod(members.JniPeerTypeName, name, signature, args)));
            }
        }
    }
}
