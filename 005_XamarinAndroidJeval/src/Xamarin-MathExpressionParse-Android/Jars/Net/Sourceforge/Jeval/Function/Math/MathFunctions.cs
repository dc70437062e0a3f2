/*
 * Wraps the Java class net/sourceforge/jeval/function/math/MathFunctions as a function group,
 * exposing its function list, its name, and load and unload calls that take an Evaluator. Each
 * managed member forwards to the Java method of the same name through the shared _members table.
 * The static n_ methods run in the other direction: they let Java call managed overrides of those
 * members. The handler name in each Register attribute ties a Java method to the static method
 * that supplies its delegate. Lists cross the boundary as java.util.List handles wrapped by
 * JavaList, and evaluators cross as their Java handles.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval.Function.Math {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='MathFunctions']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/function/math/MathFunctions", DoNotGenerateAcw=true)]
	public class MathFunctions : global::Java.Lang.Object, global::Net.Sourceforge.Jeval.Function.IFunctionGroup {

		/// <summary>
		/// JNI handle of the Java class, read from the shared _members lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's own member table, so lookups resolve against this Java
		/// class.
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
		/// releases the reference.
		/// </summary>
		protected MathFunctions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='MathFunctions']/constructor[@name='MathFunctions' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MathFunctions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object exists for this instance, so the
			// constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() lets a managed subclass get an instance of its own Java class; the
				// handle is adopted before FinishCreateInstance runs the no-argument Java
				// constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Created on first request and reused after that, so every later bind of getFunctions gets
		/// the same delegate.
		/// </summary>
		static Delegate cb_getFunctions;
		static Delegate GetGetFunctionsHandler ()
		{
			if (cb_getFunctions == null)
				cb_getFunctions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFunctions);
			return cb_getFunctions;
		}

		/// <summary>
		/// Called from Java; it reads the managed Functions, which may be overridden, and returns
		/// it as a local java.util.List reference.
		/// </summary>
		static IntPtr n_GetFunctions (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Function.Math.MathFunctions __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.MathFunctions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList.ToLocalJniHandle (__this.Functions);
		}

		public virtual unsafe global::System.Collections.IList Functions {
			[Register ("getFunctions", "()Ljava/util/List;", "GetGetFunctionsHandler")]
			get {
				try {
					// Virtual call into Java's getFunctions; the returned list handle is wrapped
					// as an IList that takes over the local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getFunctions.()Ljava/util/List;", this, null);
					return global::Android.Runtime.JavaList.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached the same way as cb_getFunctions, for getName.
		/// </summary>
		static Delegate cb_getName;
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Finds the peer without taking ownership and returns a new Java string made from the
		/// managed Name.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Function.Math.MathFunctions __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.MathFunctions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}

		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				try {
					// GetString converts the Java result and releases the local reference returned
					// by the call.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java's load(Evaluator), created on first request.
		/// </summary>
		static Delegate cb_load_Lnet_sourceforge_jeval_Evaluator_;
		static Delegate GetLoad_Lnet_sourceforge_jeval_Evaluator_Handler ()
		{
			if (cb_load_Lnet_sourceforge_jeval_Evaluator_ == null)
				cb_load_Lnet_sourceforge_jeval_Evaluator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Load_Lnet_sourceforge_jeval_Evaluator_);
			return cb_load_Lnet_sourceforge_jeval_Evaluator_;
		}

		/// <summary>
		/// Java-side entry for load; both references stay owned by the Java caller, and the managed
		/// Load, which may be overridden, is then called.
		/// </summary>
		static void n_Load_Lnet_sourceforge_jeval_Evaluator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Sourceforge.Jeval.Function.Math.MathFunctions __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.MathFunctions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Sourceforge.Jeval.Evaluator p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Load (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='MathFunctions']/method[@name='load' and count(parameter)=1 and parameter[1][@type='net.sourceforge.jeval.Evaluator']]"
		[Register ("load", "(Lnet/sourceforge/jeval/Evaluator;)V", "GetLoad_Lnet_sourceforge_jeval_Evaluator_Handler")]
		public virtual unsafe void Load (global::Net.Sourceforge.Jeval.Evaluator p0)
		{
			try {
				// One argument slot holding the evaluator's handle, or a null reference when p0 is
				// null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Void virtual call, so there is no result to convert or release.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("load.(Lnet/sourceforge/jeval/Evaluator;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java's unload(Evaluator), created on first request.
		/// </summary>
		static Delegate cb_unload_Lnet_sourceforge_jeval_Evaluator_;
		static Delegate GetUnload_Lnet_sourceforge_jeval_Evaluator_Handler ()
		{
			if (cb_unload_Lnet_sourceforge_jeval_Evaluator_ == null)
				cb_unload_Lnet_sourceforge_jeval_Evaluator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unload_Lnet_sourceforge_jeval_Evaluator_);
			return cb_unload_Lnet_sourceforge_jeval_Evaluator_;
		}

		/// <summary>
		/// Java-side entry for unload; it converts arguments the same way as the load entry and
		/// calls the managed Unload.
		/// </summary>
		static void n_Unload_Lnet_sourceforge_jeval_Evaluator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Sourceforge.Jeval.Function.Math.MathFunctions __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.Math.MathFunctions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Sourceforge.Jeval.Evaluator p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Unload (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function.math']/class[@name='MathFunctions']/method[@name='unload' and count(parameter)=1 and parameter[1][@type='net.sourceforge.jeval.Evaluator']]"
		[Register ("unload", "(Lnet/sourceforge/jeval/Evaluator;)V", "GetUnload_Lnet_sourceforge_jeval_Evaluator_Handler")]
		public virtual unsafe void Unload (global::Net.Sourceforge.Jeval.Evaluator p0)
		{
			try {
				// Same single-slot layout as Load; a null evaluator is sent as a null reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("unload.(Lnet/sourceforge/jeval/Evaluator;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Shared per-class table that resolves and caches the Java class and method IDs by their
		/// JNI names; every member above depends on it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/sourceforge/jeval/function/math/MathFunctions", typeof (MathFunctions));
	}
}
