// Stand-in for Android.Runtime.JavaList (Mono.Android): a .NET IList over a java.util.List of the Java side.
// Strings and numbers cross as .NET values, Java objects as their .NET peers.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    [Register("java/util/ArrayList", DoNotGenerateAcw = true)]
    public class JavaList : Java.Lang.Object, IList
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/util/ArrayList", typeof(JavaList));

        public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        /// <summary>
        /// The stub backs a new list with a .NET List&lt;object&gt; registered in JniHandles, where
        /// Mono.Android's JavaList creates a java.util.ArrayList through JNI.
        /// </summary>
        public JavaList() : base(JniHandles.NewRef(new List<object>()), JniHandleOwnership.TransferLocalRef) { }

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Every member below works on that .NET list found by Handle in JniHandles, not through
        /// JNI calls as in Mono.Android.
        /// </summary>
        IList JavaObject => (IList) JniHandles.Get(Handle);

        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return null;
            return Java.Lang.Object.GetObject<JavaList>(handle, transfer);
        }

        public static IntPtr ToLocalJniHandle(IList items)
        {
            if (items == null)
                return IntPtr.Zero;
            if (items is JavaList javaList)
                return JniHandles.NewRef(javaList.Handle);
            var list = new List<object>();
            foreach (object item in items)
                list.Add(ToJava(item));
            return JniHandles.NewRef(list);
        }

        static object ToJava(object value) => value is IJavaObject peer ? JniHandles.Get(peer.Handle) : value;

        static object FromJava(object value)
        {
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            return Java.Lang.Object.GetObject<Java.Lang.Object>(JniHandles.NewRef(value), JniHandleOwnership.TransferLocalRef);
        }

        public object this[int index] {
            get => FromJava(JavaObject[index]);
            set => JavaObject[index] = ToJava(value);
        }

        public int Count => JavaObject.Count;
        public bool IsFixedSize => false;
        public bool IsReadOnly => false;
        public bool IsSynchronized => false;
        public object SyncRoot => this;

        public int Add(object value) => JavaObject.Add(ToJava(value));
        public void Clear() => JavaObject.Clear();
        public bool Contains(object value) => JavaObject.Contains(ToJava(value));
        public int IndexOf(object value) => JavaObject.IndexOf(ToJava(value));
        public void Insert(int index, object value) => JavaObject.Insert(index, ToJava(value));
        public void Remove(object value) => JavaObject.Remove(ToJava(value));
        public void RemoveAt(int index) => JavaObject.RemoveAt(index);

        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
                array.SetValue(this[i], index + i);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }
    }
}
