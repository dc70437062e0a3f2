// Stand-in for Java.Lang.Object (Mono.Android): the base of every Java peer.
// Partial: the JNI members the jeval binding uses live in Object.Jni.cs.
using System;

namespace Java.Lang
{
    public partial class Object : IDisposable
    {
        public Object() { }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        protected virtual void Dispose(bool disposing) { }

        // Mono.Android's conversions between .NET values and Java objects (boxing to java.lang.String/Integer/arrays).
        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static implicit operator Object(int value) => new Integer(value);

        public static implicit operator Object(Object[] value)
        {
            if (value == null)
                return null;
            var list = new Android.Runtime.JavaList();
            foreach (Object o in value)
                list.Add(o);
            return list;
        }

        public static explicit operator string(Object value) => value?.ToString();
    }
}
