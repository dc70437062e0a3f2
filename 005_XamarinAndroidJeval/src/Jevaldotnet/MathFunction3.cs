/*
 * Wraps the Java class net/sourceforge/jeval/function/math/Rint so managed code can use it as a
 * JEval IFunction. Managed calls to Name and Execute go through the shared static _members table,
 * which looks up Java methods by name and signature and invokes them virtually. Calls in the other
 * direction come from Java through the n_ static callbacks. The Get...Handler methods supply these
 * callbacks, and each callback finds the managed peer and calls the matching virtual member. A
 * Java object must exist and be bound to this wrapper before any call is made.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval.Function.Math {
    [global::Android.Runtime.Register ("net/sourceforge/jeval/function/math/Rint", DoNotGenerateAcw=true)]
    public class Rint : global::Java.Lang.Object, global::Net.Sourceforge.Jeval.Function.IFunction {
        /// <summary>
        /// Each callback delegate stays null until its handler method first creates it, and that
        /// one delegate is reused afterwards.
        /// </summary>
        static Delegate? cb_getName;
        static Delegate? cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
        #pragma warning disable 1591
        /// <summary>
        /// Gives the raw JNI handle of the Java class that _members was created for.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// These overrides and class_ref all read from _members, so they report the same Java class
        /// and managed type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get {
                return (IntPtr) _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java reference that already exists; transfer says whether this wrapper takes
        /// ownership of the handle.
        /// </summary>
        protected Rint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe Rint () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If the base constructor has already set a handle, no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // The runtime type is passed so that a managed subclass gets its own Java peer.
                // The handle must be set before FinishCreateInstance runs, because that step works
                // on this instance.
                JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }
        private static Delegate GetGetNameHandler ()
        {
            if (cb_getName == null)
                cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
            return cb_getName;
        }

        /// <summary>
        /// Finds the managed peer for the Java receiver and returns its Name as a new Java string,
        /// so an overridden Name is used.
        /// </summary>
        static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
        {
            global::Net.Sourceforge.Jeval.Function.Math.Rint __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.Rint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.Name);
        }
        public virtual unsafe string Name {
            [Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
            get {
            // The key is the method name followed by its JNI signature; InstanceMethods uses it to
            // find the Java method.
            const string __id = "getName.()Ljava/lang/String;";

            try {
                JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // TransferLocalRef lets the local reference be released once it has been converted
                // to a string.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
        }

        private static Delegate GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler ()
        {
            if (cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ == null)
                cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_);
            return cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
        }

        /// <summary>
        /// The evaluator can still be null after conversion; the ! operator only silences the
        /// compiler warning.
        /// </summary>
        static IntPtr n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Net.Sourceforge.Jeval.Function.Math.Rint __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.Rint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Net.Sourceforge.Jeval.Evaluator? p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer);
            string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute (p0!, p1));
            return __ret;
        }

        [global::Android.Runtime.Register ("execute", "(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", "GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler")]
        public virtual unsafe global::Net.Sourceforge.Jeval.Function.FunctionResult Execute (global::Net.Sourceforge.Jeval.Evaluator? p0, string? p1)
        {
            const string __id = "execute.(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;";
            // The Java string is created before the try block, so the finally block always deletes
            // it.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null evaluator reaches Java as a null reference.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.FunctionResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// This static table is shared by every Rint instance and links the JNI class name to this
        /// managed type.
        /// </summary>
        internal static new readonly JniPeerMembers _members = new XAPeerMembers ("net/sourceforge/jeval/function/math/Rint", typeof (Rint));
        #pragma warning restore 1591
     }
}
