// Stand-in for the Java VM's reference table (behind Java.Interop/JNIEnv): each JNI reference (local or
// global) is a handle naming an object of the "Java side" (a C# object, see JavaClass). One handle per
// object, counted: NewRef adds a reference, DeleteRef drops one, the entry goes when none is left.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    internal static class JniHandles
    {
        sealed class Entry
        {
            public object Target;
            public int References;
        }

        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, Entry> entries = new Dictionary<IntPtr, Entry>();
        static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static long next = 0x1000;

        // A new reference to a Java-side object (null gives IntPtr.Zero).
        public static IntPtr NewRef(object target)
        {
            if (target == null)
                return IntPtr.Zero;
            lock (gate) {
                if (handles.TryGetValue(target, out IntPtr handle)) {
                    entries[handle].References++;
                    return handle;
                }
                next += 8;
                handle = new IntPtr(next);
                entries.Add(handle, new Entry { Target = target, References = 1 });
                handles.Add(target, handle);
                return handle;
            }
        }

        // A new reference to the object another reference names.
        public static IntPtr NewRef(IntPtr handle) => handle == IntPtr.Zero ? IntPtr.Zero : NewRef(Get(handle));

        public static object Get(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (gate) {
                if (entries.TryGetValue(handle, out Entry entry))
                    return entry.Target;
            }
            throw new InvalidOperationException("JNI DETECTED ERROR IN APPLICATION: use of deleted or invalid reference 0x" + handle.ToString("x"));
        }

        public static void DeleteRef(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;
            lock (gate) {
                if (!entries.TryGetValue(handle, out Entry entry))
                    return;
                if (--entry.References > 0)
                    return;
                entries.Remove(handle);
                handles.Remove(entry.Target);
            }
        }
    }
}
