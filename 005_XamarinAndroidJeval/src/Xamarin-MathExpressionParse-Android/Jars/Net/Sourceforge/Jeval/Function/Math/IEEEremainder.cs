/*
 * Wraps the Java class net/sourceforge/jeval/function/math/IEEEremainder so managed code can
 * create it and call its getName and execute methods, and so Java can call back into managed
 * overrides of them. Each managed member forwards to Java through the shared _members table,
 * converting strings and objects to JNI handles and back. The static n_ methods do the reverse:
 * they find the managed peer for a Java object, call the managed member and return a JNI handle.
 * The handler name in each Register attribute points to the Get...Handler method that supplies the
 * delegate for that Java method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval.Function.Math {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='IEEEremainder']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/function/math/IEEEremainder", DoNotGenerateAcw=true)]
	public class IEEEremainder : global::Java.Lang.Object, global::Net.Sourceforge.Jeval.Function.IFunction {

		/// <summary>
		/// JNI handle of the Java class, read from the shared _members lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's own member table, so method lookups resolve against this
		/// Java class and not the base object class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class and managed type this wrapper is bound to; the runtime compares them with an
		/// instance's real type when dispatching calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over and later
		/// releases the given reference.
		/// </summary>
		protected IEEEremainder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='IEEEremainder']/constructor[@name='IEEEremainder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe IEEEremainder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object exists for this instance, so
			// creating another one would replace it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets a managed subclass get an instance of its own Java class;
				// SetHandle then takes over the returned local reference before
				// FinishCreateInstance runs the no-argument Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Created on first request and reused after that, so the same delegate is handed back each
		/// time Java binds getName.
		/// </summary>
		static Delegate cb_getName;
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Called from Java; the peer is looked up without taking ownership of the caller's
		/// reference, and the result is a new Java string built from the managed Name, so an
		/// override of Name is what Java sees.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Function.Math.IEEEremainder __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.IEEEremainder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}

		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				try {
					// Virtual call into Java's getName; GetString converts the result and releases
					// the local reference it was given.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached the same way as cb_getName, for Java's execute(Evaluator, String).
		/// </summary>
		static Delegate cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
		static Delegate GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler ()
		{
			if (cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ == null)
				cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_);
			return cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
		}

		static IntPtr n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Sourceforge.Jeval.Function.Math.IEEEremainder __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.IEEEremainder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The two arguments are wrapped without taking ownership, because the Java caller
			// still owns these references.
			global::Net.Sourceforge.Jeval.Evaluator p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a local reference that Java receives as the return
			// value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute (p0, p1));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='IEEEremainder']/method[@name='execute' and count(parameter)=2 and parameter[1][@type='net.sourceforge.jeval.Evaluator'] and parameter[2][@type='java.lang.String']]"
		[Register ("execute", "(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", "GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler")]
		public virtual unsafe global::Net.Sourceforge.Jeval.Function.FunctionResult Execute (global::Net.Sourceforge.Jeval.Evaluator p0, string p1)
		{
			// The string is made into a Java string before the call and released in finally, so
			// the local reference is freed even if the Java call throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Two slots, in the order the descriptor lists them: the evaluator first, then the
				// string.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null evaluator is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("execute.(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", this, __args);
				// The returned FunctionResult wrapper takes ownership of the local reference it
				// receives.
				return global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.FunctionResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Shared per-class table that resolves and caches the Java class and method IDs by their
		/// JNI names; every member above goes through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/sourceforge/jeval/function/math/IEEEremainder", typeof (IEEEremainder));
	}
}
