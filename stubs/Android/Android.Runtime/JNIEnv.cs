// Stand-in for Android.Runtime.JNIEnv (Mono.Android): the JNI functions the bindings call. References are
// entries of the bridge's handle table (Java.Interop.JniHandles); calls go to the "Java side" (JniCalls).
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        // A jmethodID: the method's name and JNI signature (dispatch is by the object's own class).
        sealed class MethodId
        {
            public string Name;
            public string Signature;
        }

        static readonly Dictionary<(string, string), IntPtr> methodIds = new Dictionary<(string, string), IntPtr>();

        public static IntPtr NewString(string text) => JniHandles.NewRef(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return null;
            object o = JniHandles.Get(value);
            if ((transfer & (JniHandleOwnership.TransferLocalRef | JniHandleOwnership.TransferGlobalRef)) != 0)
                JniHandles.DeleteRef(value);
            return o as string ?? o.ToString();
        }

        public static void DeleteLocalRef(IntPtr jobject) => JniHandles.DeleteRef(jobject);

        public static void DeleteGlobalRef(IntPtr jobject) => JniHandles.DeleteRef(jobject);

        public static IntPtr NewGlobalRef(IntPtr jobject) => JniHandles.NewRef(jobject);

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : JniHandles.NewRef(value.Handle);

        public static IntPtr GetObjectClass(IntPtr jobject) => JniHandles.NewRef(JavaClass.Of(Target(jobject)));

        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
        {
            var c = JniHandles.Get(jclass) as JavaClass ?? throw new ArgumentException("not a class reference", nameof(jclass));
            return c.IsInstance(JniHandles.Get(jobject));
        }

        public static string GetClassNameFromInstance(IntPtr jobject) => JavaClass.Of(Target(jobject)).Name.Replace('/', '.');

        /// <summary>
        /// Unlike JNI, which throws NoSuchMethodError when the class lacks the method, nothing is
        /// checked here: ids are keyed by name and signature alone, so one id serves every class,
        /// and a missing method shows only when it is called.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            if (!(JniHandles.Get(kls) is JavaClass))
                throw new ArgumentException("not a class reference", nameof(kls));
            lock (methodIds) {
                if (!methodIds.TryGetValue((name, signature), out IntPtr id)) {
                    id = JniHandles.NewRef(new MethodId { Name = name, Signature = signature });
                    methodIds.Add((name, signature), id);
                }
                return id;
            }
        }

        static object Target(IntPtr jobject)
        {
            object o = JniHandles.Get(jobject);
            if (o == null)
                throw new Java.Lang.NullPointerException("JNI call on a null object reference");
            return o;
        }

        static object Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            var m = JniHandles.Get(jmethod) as MethodId ?? throw new ArgumentException("not a method ID", nameof(jmethod));
            object[] args = JniCalls.ReadArguments(m.Signature, (JniArgumentValue*) parms);
            return JniCalls.CallMethod(Target(jobject), m.Name, m.Signature, args);
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => CallObjectMethod(jobject, jmethod, null);

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JniHandles.NewRef(Call(jobject, jmethod, parms));

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);

        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => (bool) Call(jobject, jmethod, null);

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => (int) Call(jobject, jmethod, null);

        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (double) Call(jobject, jmethod, parms);
    }
}
