/*
 * Lets managed code call a Java function object's getName and execute methods through JNI, and
 * lets Java calls reach managed overrides. Managed reads of Name and calls to Execute go through
 * the shared _members table into the Java virtual methods. Java calls come back through the static
 * n_ callbacks, which the Get…Handler methods named in the Register attributes supply. These
 * callbacks find the managed peer and invoke its virtual member. Each callback delegate is built
 * lazily on first request and then cached in a static field.
 */
using System;
using System.Text;
using Android.Runtime;
using Net.Sourceforge.Jeval.Function;
using Net.Sourceforge.Jeval;
using Java.Interop;
using Java.Lang;

namespace Net.Sourceforge.Jeval.Function.Math
{
    [Register("net/sourceforge/jeval/function/math/Ceil", DoNotGenerateAcw = true)]
public unsafe class Ceil : Java.Lang.Object, IFunction
{
	/// <summary>
	/// Shared JNI lookup for the Java class; the class handle, constructor and every method call
	/// below route through it.
	/// </summary>
	internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/sourceforge/jeval/function/math/Ceil", typeof (Ceil));

	static System.Delegate cb_getName;
	static System.Delegate cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;

	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	public override JniPeerMembers JniPeerMembers {
		get {
			return _members;
		}
	}

	protected override IntPtr ThresholdClass {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	protected override System.Type ThresholdType {
		get {
			return _members.ManagedPeerType;
		}
	}

	/// <summary>
	/// Wraps an existing Java reference; transfer decides whether this wrapper takes over releasing
	/// the handle.
	/// </summary>
	protected Ceil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[Register (".ctor", "()V", "")]
	public Ceil () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A handle already set means a Java object exists for this instance, so creating another
		// would make a second, orphaned Java object.
		if (Handle != IntPtr.Zero)
			return;

		var reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
		// The handle must be set before the finish step, which binds the new Java object to this
		// managed instance.
		SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	static System.Delegate GetGetNameHandler ()
	{
		if (cb_getName == null)
			cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
		return cb_getName;
	}

	static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer because the caller still owns the JNI reference; the wrapper must not
		// release it.
		var __this = Java.Lang.Object.GetObject<Ceil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The managed string is copied into a new Java string whose reference is handed back to
		// Java.
		return JNIEnv.NewString (__this.Name);
	}

	public virtual string Name 
	{
		[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
		get {
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getName.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	static System.Delegate GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler ()
	{
		if (cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ == null)
			cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_);
		return cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
	}

	static IntPtr n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		var __this = Java.Lang.Object.GetObject<Ceil> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		var p0 = Java.Lang.Object.GetObject<Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer);
		var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		// The result is converted to a local reference that the Java caller then owns.
		return JNIEnv.ToLocalJniHandle (__this.Execute (p0, p1));
	}

	[Register ("execute", "(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", "GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler")]
	public virtual unsafe FunctionResult Execute (Evaluator p0, string p1)
	{
		// The Java copy of the string is a local reference, released in finally even when the call
		// throws.
		IntPtr native_p1 = JNIEnv.NewString (p1);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null evaluator becomes a null Java reference rather than failing on Handle.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (native_p1);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("execute.(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", this, __args);
			// TransferLocalRef lets the returned wrapper take ownership of the result's local
			// reference.
			return Java.Lang.Object.GetObject<FunctionResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
}
