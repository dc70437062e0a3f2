// Stand-in for Java.Interop.JniObjectReference (Java.Interop): a JNI reference; here an entry of the
// bridge's handle table (see JniHandles).
using System;

namespace Java.Interop
{
    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }

        public IntPtr Handle { get; }

        public bool IsValid => Handle != IntPtr.Zero;
    }
}
