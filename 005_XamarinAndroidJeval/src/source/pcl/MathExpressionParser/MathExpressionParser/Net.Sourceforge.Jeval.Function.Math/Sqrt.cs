/*
 * Binds the evaluator's Java square-root function class so managed code can create it, read its
 * name and execute it, and so calls made from Java can reach managed overrides. Managed calls go
 * through the shared peer-member table, which invokes Java methods by name and JNI signature and
 * wraps the references they return. Calls from Java arrive at the static n_ methods, which the
 * Register attributes reach through lazily cached delegates. Those methods turn raw JNI handles
 * back into managed objects and call the virtual members. The parameterless constructor creates
 * the Java instance unless a handle is already attached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval.Function.Math
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='Sqrt']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/function/math/Sqrt", DoNotGenerateAcw=true)]
	public unsafe class Sqrt : global::Java.Lang.Object, global::Net.Sourceforge.Jeval.Function.IFunction {
		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='Sqrt']/method[@name='<init>' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Sqrt () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java peer exists, so no second Java instance
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Java object is created for the runtime type from GetType(), so a managed
				// subclass is built as its own type rather than as plain Sqrt.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef hands the new local reference to this peer, and the handle must
				// be set before FinishCreateInstance receives this.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Caches the wrapped delegate so the JNI wrapper for getName is built only once.
		/// </summary>
		static Delegate cb_getName;
		#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Java calls to getName land here: the borrowed handle is resolved to its managed peer
		/// without taking ownership, and the virtual Name is returned as a new Java string.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Function.Math.Sqrt __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.Sqrt> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='Sqrt']/method[@name='getName' and count(parameter)=0]"
		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				try {
					// A virtual invocation lets a Java-side override run, and TransferLocalRef
					// lets the string conversion take ownership of the returned reference.
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler ()
		{
			if (cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ == null)
				cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_);
			return cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls to execute land here: the borrowed handles are turned into a Sqrt, an
		/// Evaluator and a string, and then the virtual Execute is called.
		/// </summary>
		static IntPtr n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Sourceforge.Jeval.Function.Math.Sqrt __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.Sqrt> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Sourceforge.Jeval.Evaluator p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result is converted into a local JNI handle that is returned to the Java
			// caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute (p0, p1));
			return __ret;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='Sqrt']/method[@name='execute' and count(parameter)=2 and parameter[1][@type='net.sourceforge.jeval.Evaluator'] and parameter[2][@type='java.lang.String']]"
		[Register ("execute", "(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", "GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler")]
		public virtual unsafe global::Net.Sourceforge.Jeval.Function.FunctionResult Execute (global::Net.Sourceforge.Jeval.Evaluator p0, string p1)
		{
			// The argument is copied into a new Java string local reference, which the finally
			// block deletes even if the call throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null evaluator is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("execute.(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", this, __args);
				// Wraps the returned FunctionResult reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.FunctionResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One member table is shared by all Sqrt instances; it binds this type to its Java class
		/// name, and every invocation above resolves through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/sourceforge/jeval/function/math/Sqrt", typeof (Sqrt));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Supplies this binding's Java class to the base object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Supplies this binding's managed type to the base object.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, with transfer deciding whether this wrapper owns it.
		/// </summary>
		protected Sqrt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
