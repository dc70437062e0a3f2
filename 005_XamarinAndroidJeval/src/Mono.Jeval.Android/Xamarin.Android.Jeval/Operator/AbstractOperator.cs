/*
 * Wraps the Java class net/sourceforge/jeval/operator/AbstractOperator so that managed code can
 * call it and Java can call back into C# overrides. Calls going out start at the virtual members,
 * such as IsUnary or Evaluate, which marshal arguments and invoke the Java method through the
 * shared _members table. Calls coming in from Java arrive at the static n_* callbacks. Each
 * callback looks up the managed peer for the Java object and calls the matching virtual member, so
 * a C# subclass override answers the Java call. The Get*Handler methods named in each Register
 * attribute build these callbacks once and cache them in the cb_* fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval.Operator
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/operator/AbstractOperator", DoNotGenerateAcw=true)]
	public abstract class AbstractOperator : global::Java.Lang.Object, global::Net.Sourceforge.Jeval.Operator.IOperator {
		/// <summary>
		/// JNI handle of the Java class, read from the peer type held by _members; `new` hides the
		/// base class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's own _members, so every instance call below resolves against the
		/// AbstractOperator Java class rather than java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class handle and the managed type that the runtime compares with an instance's
		/// actual type when it dispatches calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether it now owns that
		/// handle or only borrows it.
		/// </summary>
		protected AbstractOperator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/constructor[@name='AbstractOperator' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;I)V", "")]
		public unsafe AbstractOperator (string p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already bound to this object, so a second Java
			// object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// The managed string becomes a new JNI local reference, which the finally block
			// deletes whether or not construction throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// Argument slots must follow the order of the JNI signature: the String first,
				// then the int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				// Passing GetType() instead of this class lets a C# subclass get a Java object of
				// its own type; the call returns a local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;I)V", GetType (), __args);
				// The instance takes ownership of the local reference, so it must not be deleted
				// separately.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature and arguments; it comes after
				// SetHandle because it needs this object's handle.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;I)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/constructor[@name='AbstractOperator' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;IZ)V", "")]
		public unsafe AbstractOperator (string p0, int p1, bool p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the two-argument constructor; this overload adds the boolean third
			// argument from the "(Ljava/lang/String;IZ)V" signature.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// Three slots in signature order: String, int, boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;IZ)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;IZ)V", this, __args);
			} finally {
				// Frees only the string argument; the new object's reference was handed to
				// SetHandle above.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for isUnary, filled in the first time GetIsUnaryHandler runs.
		/// </summary>
		static Delegate cb_isUnary;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/method[@name='isUnary' and count(parameter)=0]"
		public virtual unsafe bool IsUnary {
			// Binds Java isUnary with signature ()Z to GetIsUnaryHandler, which supplies the
			// callback used when Java calls this method on a managed subclass.
			[Register ("isUnary", "()Z", "GetIsUnaryHandler")]
			get {
				try {
					// No arguments, so null is passed in place of an argument array.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isUnary.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getLength;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/method[@name='getLength' and count(parameter)=0]"
		public virtual unsafe int Length {
			[Register ("getLength", "()I", "GetGetLengthHandler")]
			get {
				try {
					// Reads Java getLength, which returns an int, through the same virtual-call
					// path.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getLength.()I", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getPrecedence;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/method[@name='getPrecedence' and count(parameter)=0]"
		public virtual unsafe int Precedence {
			[Register ("getPrecedence", "()I", "GetGetPrecedenceHandler")]
			get {
				try {
					// Reads Java getPrecedence; the int comes back unchanged.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getPrecedence.()I", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getSymbol;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/method[@name='getSymbol' and count(parameter)=0]"
		public virtual unsafe string Symbol {
			[Register ("getSymbol", "()Ljava/lang/String;", "GetGetSymbolHandler")]
			get {
				try {
					// The Java method returns a String object as a JNI local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSymbol.()Ljava/lang/String;", this, null);
					// Converts that reference to a managed string and, through TransferLocalRef,
					// releases the local reference.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_evaluate_D;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/method[@name='evaluate' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("evaluate", "(D)D", "GetEvaluate_DHandler")]
		public virtual unsafe double Evaluate (double p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls the one-argument evaluate(double) and returns its double result directly.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod ("evaluate.(D)D", this, __args);
				return __rm;
			} finally {
			}
		}

		static Delegate cb_evaluate_DD;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/method[@name='evaluate' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[Register ("evaluate", "(DD)D", "GetEvaluate_DDHandler")]
		public virtual unsafe double Evaluate (double p0, double p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// Both doubles go by value in signature order: p0 first, then p1.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod ("evaluate.(DD)D", this, __args);
				return __rm;
			} finally {
			}
		}

		static Delegate cb_evaluate_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']/method[@name='evaluate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("evaluate", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetEvaluate_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string Evaluate (string p0, string p1)
		{
			// Both strings become local references before the try block; the finally block deletes
			// both after the call.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("evaluate.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				// The String result is converted and its local reference released, as in Symbol.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Peer-member table that maps the Java class name to this managed type; class_ref, the
		/// threshold properties and every Invoke call in the class go through it.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("net/sourceforge/jeval/operator/AbstractOperator", typeof (AbstractOperator));

		/// <summary>
		/// Entry point for Java calls to isUnary: it finds the managed peer without taking
		/// ownership of Java's reference and returns the virtual property, so an override runs.
		/// </summary>
		static bool n_IsUnary (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Operator.AbstractOperator __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.AbstractOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsUnary;
		}

		static Delegate GetIsUnaryHandler ()
		{
			// Builds the delegate only on the first request and returns the same one on later
			// calls.
			if (cb_isUnary == null) {
				cb_isUnary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUnary);
			}
			return cb_isUnary;
		}

		/// <summary>
		/// Java-to-managed callback for getLength, forwarding to the virtual Length property.
		/// </summary>
		static int n_GetLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Operator.AbstractOperator __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.AbstractOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Length;
		}

		static Delegate GetGetLengthHandler ()
		{
			if (cb_getLength == null) {
				cb_getLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLength);
			}
			return cb_getLength;
		}

		/// <summary>
		/// Java-to-managed callback for getPrecedence, forwarding to the virtual Precedence
		/// property.
		/// </summary>
		static int n_GetPrecedence (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Operator.AbstractOperator __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.AbstractOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Precedence;
		}

		static Delegate GetGetPrecedenceHandler ()
		{
			if (cb_getPrecedence == null) {
				cb_getPrecedence = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPrecedence);
			}
			return cb_getPrecedence;
		}

		static IntPtr n_GetSymbol (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Operator.AbstractOperator __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.AbstractOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is returned to Java as a new JNI string reference.
			return JNIEnv.NewString (__this.Symbol);
		}

		static Delegate GetGetSymbolHandler ()
		{
			if (cb_getSymbol == null) {
				cb_getSymbol = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSymbol);
			}
			return cb_getSymbol;
		}

		static double n_Evaluate_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Net.Sourceforge.Jeval.Operator.AbstractOperator __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.AbstractOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards a Java evaluate(double) call to the managed one-argument overload.
			return __this.Evaluate (p0);
		}

		static Delegate GetEvaluate_DHandler ()
		{
			if (cb_evaluate_D == null) {
				cb_evaluate_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, double>) n_Evaluate_D);
			}
			return cb_evaluate_D;
		}

		static double n_Evaluate_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
		{
			global::Net.Sourceforge.Jeval.Operator.AbstractOperator __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.AbstractOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards a Java evaluate(double, double) call to the managed two-argument overload.
			return __this.Evaluate (p0, p1);
		}

		static Delegate GetEvaluate_DDHandler ()
		{
			if (cb_evaluate_DD == null) {
				cb_evaluate_DD = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, double, double>) n_Evaluate_DD);
			}
			return cb_evaluate_DD;
		}

		static IntPtr n_Evaluate_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Sourceforge.Jeval.Operator.AbstractOperator __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Operator.AbstractOperator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string references belong to the Java caller, so they are read with DoNotTransfer
			// and not released here.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Converts the managed result back into a new Java string for the caller.
			IntPtr __ret = JNIEnv.NewString (__this.Evaluate (p0, p1));
			return __ret;
		}

		static Delegate GetEvaluate_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_evaluate_Ljava_lang_String_Ljava_lang_String_ == null) {
				cb_evaluate_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Evaluate_Ljava_lang_String_Ljava_lang_String_);
			}
			return cb_evaluate_Ljava_lang_String_Ljava_lang_String_;
		}

	}
}
