/*
 * Wraps a Java object that implements net.sourceforge.jeval.operator.Operator so managed code can
 * use it as IOperator, forwarding each property and evaluate overload through JNI to the Java
 * object held in Handle. The constructor first checks the handle against the interface, then keeps
 * a global reference to the object's actual class. Every forwarding member looks up its JNI method
 * ID against that class on first use and caches it per instance. Each member is paired with a
 * static n_ callback, reached through a lazily built and cached delegate, that goes the other way:
 * it finds the managed IOperator peer of a Java object and calls the matching member on it.
 * Dispose frees the class reference before the base class releases the object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval.Operator {

	/// <summary>
	/// DoNotGenerateAcw=true means no Android Callable Wrapper Java class is produced for this
	/// type; it only binds the existing Java interface name.
	/// </summary>
	[global::Android.Runtime.Register ("net/sourceforge/jeval/operator/Operator", DoNotGenerateAcw=true)]
	internal class IOperatorInvoker : global::Java.Lang.Object, IOperator {

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not the interface, so
		/// method IDs resolve to the concrete class; it is created in the constructor and freed in
		/// Dispose.
		/// </summary>
		new IntPtr class_ref;

		/// <summary>
		/// The interface class itself, taken from _members; Validate tests handles against it.
		/// </summary>
		static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new IOperator GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOperator> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle whose object does not implement
		/// Operator throws InvalidCastException before the wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "net.sourceforge.jeval.operator.Operator"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete keeps a second Dispose from deleting the same global
			// reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOperatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that dies with the current JNI frame, so it
			// is promoted to a global reference and the local one is released at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_isUnary;
#pragma warning disable 0169
		/// <summary>
		/// Builds the native-callable delegate for n_IsUnary on the first request and hands out the
		/// same instance afterwards; the other Get...Handler methods follow the same pattern.
		/// </summary>
		static Delegate GetIsUnaryHandler ()
		{
			if (cb_isUnary == null)
				cb_isUnary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUnary);
			return cb_isUnary;
		}

		static bool n_IsUnary (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the calling Java frame; the managed
			// peer is only looked up, not given ownership.
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.IOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsUnary;
		}
#pragma warning restore 0169

		IntPtr id_isUnary;
		public unsafe bool IsUnary {
			get {
				// Looked up once per instance; "()Z" is the JNI signature for no arguments
				// returning boolean, and "()I" below returns int.
				if (id_isUnary == IntPtr.Zero)
					id_isUnary = JNIEnv.GetMethodID (class_ref, "isUnary", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isUnary);
			}
		}

		static Delegate cb_getLength;
#pragma warning disable 0169
		static Delegate GetGetLengthHandler ()
		{
			if (cb_getLength == null)
				cb_getLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLength);
			return cb_getLength;
		}

		static int n_GetLength (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.IOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Length;
		}
#pragma warning restore 0169

		IntPtr id_getLength;
		public unsafe int Length {
			get {
				if (id_getLength == IntPtr.Zero)
					id_getLength = JNIEnv.GetMethodID (class_ref, "getLength", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getLength);
			}
		}

		static Delegate cb_getPrecedence;
#pragma warning disable 0169
		static Delegate GetGetPrecedenceHandler ()
		{
			if (cb_getPrecedence == null)
				cb_getPrecedence = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPrecedence);
			return cb_getPrecedence;
		}

		static int n_GetPrecedence (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.IOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Precedence;
		}
#pragma warning restore 0169

		IntPtr id_getPrecedence;
		public unsafe int Precedence {
			get {
				if (id_getPrecedence == IntPtr.Zero)
					id_getPrecedence = JNIEnv.GetMethodID (class_ref, "getPrecedence", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getPrecedence);
			}
		}

		static Delegate cb_getSymbol;
#pragma warning disable 0169
		static Delegate GetGetSymbolHandler ()
		{
			if (cb_getSymbol == null)
				cb_getSymbol = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSymbol);
			return cb_getSymbol;
		}

		static IntPtr n_GetSymbol (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.IOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string becomes a new Java string local reference, which is returned to
			// the Java caller.
			return JNIEnv.NewString (__this.Symbol);
		}
#pragma warning restore 0169

		IntPtr id_getSymbol;
		public unsafe string Symbol {
			get {
				if (id_getSymbol == IntPtr.Zero)
					id_getSymbol = JNIEnv.GetMethodID (class_ref, "getSymbol", "()Ljava/lang/String;");
				// TransferLocalRef makes GetString free the returned local reference after copying
				// it into a managed string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getSymbol), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_evaluate_D;
#pragma warning disable 0169
		static Delegate GetEvaluate_DHandler ()
		{
			if (cb_evaluate_D == null)
				cb_evaluate_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, double>) n_Evaluate_D);
			return cb_evaluate_D;
		}

		static double n_Evaluate_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.IOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Evaluate (p0);
		}
#pragma warning restore 0169

		IntPtr id_evaluate_D;
		public unsafe double Evaluate (double p0)
		{
			if (id_evaluate_D == IntPtr.Zero)
				id_evaluate_D = JNIEnv.GetMethodID (class_ref, "evaluate", "(D)D");
			// A one-slot JValue array on the stack carries the double argument, matching the
			// "(D)D" signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return JNIEnv.CallDoubleMethod (Handle, id_evaluate_D, __args);
		}

		static Delegate cb_evaluate_DD;
#pragma warning disable 0169
		static Delegate GetEvaluate_DDHandler ()
		{
			if (cb_evaluate_DD == null)
				cb_evaluate_DD = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, double, double>) n_Evaluate_DD);
			return cb_evaluate_DD;
		}

		static double n_Evaluate_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.IOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Evaluate (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_evaluate_DD;
		public unsafe double Evaluate (double p0, double p1)
		{
			if (id_evaluate_DD == IntPtr.Zero)
				id_evaluate_DD = JNIEnv.GetMethodID (class_ref, "evaluate", "(DD)D");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// Argument order must follow "(DD)D": p0 first, then p1.
			__args [1] = new JValue (p1);
			return JNIEnv.CallDoubleMethod (Handle, id_evaluate_DD, __args);
		}

		static Delegate cb_evaluate_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetEvaluate_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_evaluate_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_evaluate_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Evaluate_Ljava_lang_String_Ljava_lang_String_);
			return cb_evaluate_Ljava_lang_String_Ljava_lang_String_;
		}

		static IntPtr n_Evaluate_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.IOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string arguments also belong to the Java caller, so they are read without taking
			// ownership.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Evaluate (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_evaluate_Ljava_lang_String_Ljava_lang_String_;
		public unsafe string Evaluate (string p0, string p1)
		{
			if (id_evaluate_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_evaluate_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "evaluate", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			// Each managed argument becomes a Java local reference that must outlive the call and
			// is deleted only after the result has been read.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The result is converted before the argument references are freed; each call deletes
			// its own two locals so repeated calls do not pile up local references in one frame.
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_evaluate_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Keyed by the Java interface name; it supplies java_class_ref and ThresholdType.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("net/sourceforge/jeval/operator/Operator", typeof (IOperatorInvoker));
	}
}
