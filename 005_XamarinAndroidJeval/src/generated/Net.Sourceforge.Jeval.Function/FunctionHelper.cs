/*
 * Exposes the Java classes FunctionHelper and FunctionResult and the Java interfaces Function and
 * FunctionGroup, from package net.sourceforge.jeval.function, to managed Android code through JNI.
 * Each wrapper keeps a static JniPeerMembers table keyed by the Java class name. A call turns
 * managed strings into JNI local references, invokes the Java method by its name-plus-signature
 * key, wraps the returned reference, and then frees the string reference. FunctionResult and the
 * two invoker classes also carry static n_* callbacks with lazily built delegates, which turn a
 * call arriving from Java into a call on the managed object. The invokers wrap any Java object
 * implementing the interfaces, hold a global reference to its runtime class and cache method IDs
 * per instance.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Net.Sourceforge.Jeval.Function {

	/// <summary>
	/// Managed peer of the Java class FunctionHelper; every member forwards to Java, and the class
	/// holds no managed state of its own.
	/// </summary>
	[global::Android.Runtime.Register ("net/sourceforge/jeval/function/FunctionHelper", DoNotGenerateAcw=true)]
	public class FunctionHelper : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java class as resolved by the static member table, exposed to other
		/// wrappers in this assembly.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper was declared for, so it can tell an exact FunctionHelper from
		/// a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; it creates no new Java object,
		/// and transfer says whether the wrapper takes over the given reference.
		/// </summary>
		protected FunctionHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		
		/// <summary>
		/// Creates a new Java FunctionHelper through its no-argument constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FunctionHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set here when the Java side created the object first and is
			// now building its managed peer; creating a second Java object would orphan the first.
			if (Handle != IntPtr.Zero)
				return;
			try {
				// StartCreateInstance allocates the Java object for the runtime type from
				// GetType(), so a managed subclass gets its matching Java class rather than the
				// base one.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef makes the wrapper the owner of the local reference, which it
				// replaces with its own longer-lived reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only after the handle is set, so anything it calls
				// back into already finds this managed peer.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Calls the static Java method getDoubles with a string and a UTF-16 char and wraps the
		/// returned java.util.ArrayList as an IList. The four list methods below follow the same
		/// steps and differ only in the Java method they name.
		/// </summary>
		[global::Android.Runtime.Register ("getDoubles", "(Ljava/lang/String;C)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.IList GetDoubles (string? p0, char p1)
		{
			// The managed string must become a Java string local reference before it can be packed
			// into the JNI argument array.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// Arguments are placed on the stack in Java parameter order: index 0 for the
				// String and index 1 for the char, matching the signature "(Ljava/lang/String;C)".
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				// The key "name.signature" must match the Register attribute exactly; a mismatch
				// makes the method lookup fail at run time.
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getDoubles.(Ljava/lang/String;C)Ljava/util/ArrayList;", __args);
				// JavaList.FromJniHandle takes over the returned local reference, so the result
				// list reads through to the Java ArrayList.
				return global::Android.Runtime.JavaList.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the string reference created above is
				// always released.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same marshaling as GetDoubles, invoking the Java method getOneStringAndOneInteger.
		/// </summary>
		[global::Android.Runtime.Register ("getOneStringAndOneInteger", "(Ljava/lang/String;C)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.IList GetOneStringAndOneInteger (string? p0, char p1)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getOneStringAndOneInteger.(Ljava/lang/String;C)Ljava/util/ArrayList;", __args);
				return global::Android.Runtime.JavaList.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same marshaling as GetDoubles, invoking the Java method getOneStringAndTwoIntegers.
		/// </summary>
		[global::Android.Runtime.Register ("getOneStringAndTwoIntegers", "(Ljava/lang/String;C)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.IList GetOneStringAndTwoIntegers (string? p0, char p1)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getOneStringAndTwoIntegers.(Ljava/lang/String;C)Ljava/util/ArrayList;", __args);
				return global::Android.Runtime.JavaList.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same marshaling as GetDoubles, invoking the Java method getStrings.
		/// </summary>
		[global::Android.Runtime.Register ("getStrings", "(Ljava/lang/String;C)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.IList GetStrings (string? p0, char p1)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getStrings.(Ljava/lang/String;C)Ljava/util/ArrayList;", __args);
				return global::Android.Runtime.JavaList.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same marshaling as GetDoubles, invoking the Java method getTwoStringsAndOneInteger.
		/// </summary>
		[global::Android.Runtime.Register ("getTwoStringsAndOneInteger", "(Ljava/lang/String;C)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.IList GetTwoStringsAndOneInteger (string? p0, char p1)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("getTwoStringsAndOneInteger.(Ljava/lang/String;C)Ljava/util/ArrayList;", __args);
				return global::Android.Runtime.JavaList.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same argument marshaling as the list methods, but the Java method
		/// trimAndRemoveQuoteChars returns a String.
		/// </summary>
		[global::Android.Runtime.Register ("trimAndRemoveQuoteChars", "(Ljava/lang/String;C)Ljava/lang/String;", "")]
		public static unsafe string? TrimAndRemoveQuoteChars (string? p0, char p1)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("trimAndRemoveQuoteChars.(Ljava/lang/String;C)Ljava/lang/String;", __args);
				// GetString copies the Java string into a managed string and, through
				// TransferLocalRef, releases the returned local reference.
				return global::Android.Runtime.JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Static member table that resolves the Java class and caches method IDs; every call in
		/// FunctionHelper goes through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/sourceforge/jeval/function/FunctionHelper", typeof (FunctionHelper));

	}

	/// <summary>
	/// Managed peer of the Java class FunctionResult, which pairs a string result with an int type
	/// code.
	/// </summary>
	[global::Android.Runtime.Register ("net/sourceforge/jeval/function/FunctionResult", DoNotGenerateAcw=true)]
	public class FunctionResult : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java FunctionResult without constructing a new one.
		/// </summary>
		protected FunctionResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		
		/// <summary>
		/// Creates a Java FunctionResult through its (String, int) constructor, using the same
		/// guarded create, set-handle and finish sequence as FunctionHelper.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;I)V", "")]
		public unsafe FunctionResult (string? p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				// The same argument array goes to both StartCreateInstance and
				// FinishCreateInstance, so both steps see identical constructor arguments.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;I)V", this, __args);
			} finally {
				// Releases the Java string for p0 after construction, whether or not it succeeded.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getResult callback; it is built on first request
		/// and reused afterward.
		/// </summary>
		static Delegate? cb_getResult;
#pragma warning disable 0169
		/// <summary>
		/// Named as the handler in the Register attribute on Result, so the runtime asks it for the
		/// callback when Java's getResult must reach a managed override.
		/// </summary>
		static Delegate GetGetResultHandler ()
		{
			if (cb_getResult == null)
				cb_getResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResult);
			return cb_getResult;
		}

		/// <summary>
		/// Entry point for Java calling getResult on an object whose managed class overrides
		/// Result.
		/// </summary>
		static IntPtr n_GetResult (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the Java caller still owns native__this; the wrapper only
			// borrows it.
			global::Net.Sourceforge.Jeval.Function.FunctionResult __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.FunctionResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reading the virtual Result runs the managed override, and its string goes back to
			// Java as a new local reference.
			return JNIEnv.NewString (__this.Result);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads getResult through a virtual invocation, so an override in the Java class of this
		/// object is honored.
		/// </summary>
		public virtual unsafe string? Result {
			[global::Android.Runtime.Register ("getResult", "()Ljava/lang/String;", "GetGetResultHandler")]
			get {
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getResult.()Ljava/lang/String;", this, null);
					// TransferLocalRef releases the Java string's local reference once it has been
					// copied into a managed string.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getType callback, built by GetGetTypeHandler on
		/// first use.
		/// </summary>
		static Delegate? cb_getType;
#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Returns the managed Type value to a Java caller; an int needs no reference conversion.
		/// </summary>
		static int n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Sourceforge.Jeval.Function.FunctionResult __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.FunctionResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Type;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the int returned by Java getType; no reference is created, so nothing needs
		/// releasing.
		/// </summary>
		public virtual unsafe int Type {
			[global::Android.Runtime.Register ("getType", "()I", "GetGetTypeHandler")]
			get {
				try {
					int __result = _members.InstanceMethods.InvokeVirtualInt32Method ("getType.()I", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Static member table for FunctionResult, shared by the constructor and both getters.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/sourceforge/jeval/function/FunctionResult", typeof (FunctionResult));

	}

	/// <summary>
	/// Lets managed code call any Java object that implements the Function interface as an
	/// IFunction.
	/// </summary>
	[Register ("net/sourceforge/jeval/function/Function", DoNotGenerateAcw=true)]
	internal class IFunctionInvoker : Java.Lang.Object, IFunction
	{
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, so method IDs resolve
		/// against the real implementation; Dispose releases it.
		/// </summary>
		new IntPtr class_ref;

		static Delegate? cb_getName;

		/// <summary>
		/// Method ID for getName, looked up on first use and then reused for this instance.
		/// </summary>
		IntPtr id_getName;

		static Delegate? cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;

		IntPtr id_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;

		/// <summary>
		/// The Function interface class itself, used only by Validate to check instances.
		/// </summary>
		static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Unlike FunctionHelper, the threshold class here is the wrapped object's own runtime
		/// class, not the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hides the base GetObject so callers get a typed IFunction for a raw handle.
		/// </summary>
		public static new IFunction GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IFunction> (handle, transfer)!;
		}

		/// <summary>
		/// Runs before the base constructor, so a handle that does not implement Function never
		/// becomes a wrapper; the exception message names the actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "net.sourceforge.jeval.function.Function"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference once and zeroes it, so a second Dispose does not
		/// delete it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs in the base-constructor call, so Handle is known to be a Function instance
		/// before the class lookup below.
		/// </summary>
		public IFunctionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, which is promoted to a global one so it
			// outlives this call, and then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the Java-to-managed getName delegate once and caches it in the static field.
		/// </summary>
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Resolves the managed IFunction for the Java object and returns its Name as a new Java
		/// string.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.IFunction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		public unsafe string Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// CallObjectMethod yields a local reference, which GetString copies into a managed
				// string and then releases.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef)!;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the Java-to-managed execute delegate once; its four IntPtr inputs are the JNI
		/// environment, the target and the two arguments.
		/// </summary>
		static Delegate GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler ()
		{
			if (cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ == null)
				cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_);
			return cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
		}

		static IntPtr n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.IFunction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both arguments are borrowed from the Java caller with DoNotTransfer; neither
			// reference is released here.
			var p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed FunctionResult into a local reference that Java
			// receives as the return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls execute(Evaluator, String) on the wrapped Java object and returns its
		/// FunctionResult.
		/// </summary>
		public unsafe global::Net.Sourceforge.Jeval.Function.FunctionResult Execute (global::Net.Sourceforge.Jeval.Evaluator? p0, string? p1)
		{
			if (id_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ == IntPtr.Zero)
				id_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "execute", "(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;");
			// Execute allocates only the string argument; the Evaluator already has a Java handle.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			// A null Evaluator is passed as a zero handle, which Java receives as null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			// The returned local reference is handed over with TransferLocalRef, so the wrapper
			// owns it.
			var __rm = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.FunctionResult> (JNIEnv.CallObjectMethod (Handle, id_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the Java string made for p1 once execute has returned.
			JNIEnv.DeleteLocalRef (native_p1);
			return __rm!;
		}
		/// <summary>
		/// Member table for the Function interface; it supplies java_class_ref and ManagedPeerType.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("net/sourceforge/jeval/function/Function", typeof (IFunctionInvoker));
	}

	/// <summary>
	/// Lets managed code call any Java object implementing the FunctionGroup interface as an
	/// IFunctionGroup.
	/// </summary>
	[global::Android.Runtime.Register ("net/sourceforge/jeval/function/FunctionGroup", DoNotGenerateAcw=true)]
	internal class IFunctionGroupInvoker : Java.Lang.Object, IFunctionGroup
	{
		/// <summary>
		/// Global reference to the wrapped object's runtime class; all four method IDs below are
		/// looked up against it.
		/// </summary>
		new IntPtr class_ref;

		/// <summary>
		/// Each cb_* field caches a Java-to-managed delegate, and each id_* field caches a method
		/// ID for this instance; both are filled on first use.
		/// </summary>
		static Delegate? cb_getFunctions;

		IntPtr id_getFunctions;

		static Delegate? cb_getName;

		IntPtr id_getName;

		static Delegate? cb_load_Lnet_sourceforge_jeval_Evaluator_;

		IntPtr id_load_Lnet_sourceforge_jeval_Evaluator_;

		static Delegate? cb_unload_Lnet_sourceforge_jeval_Evaluator_;

		IntPtr id_unload_Lnet_sourceforge_jeval_Evaluator_;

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

		public static new IFunctionGroup GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IFunctionGroup> (handle, transfer)!;
		}

		/// <summary>
		/// Rejects handles whose object does not implement FunctionGroup before the base
		/// constructor runs.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "net.sourceforge.jeval.function.FunctionGroup"));
			return handle;
		}

		/// <summary>
		/// Releases the class global reference at most once, then lets the base release the
		/// instance reference.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Resolves the runtime class of the validated handle and keeps a global reference to it
		/// for the method lookups.
		/// </summary>
		public IFunctionGroupInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

#pragma warning disable 0169
		static Delegate GetGetFunctionsHandler ()
		{
			if (cb_getFunctions == null)
				cb_getFunctions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFunctions);
			return cb_getFunctions;
		}

		/// <summary>
		/// Converts the managed Functions list into a Java List local reference for the Java
		/// caller.
		/// </summary>
		static IntPtr n_GetFunctions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.IFunctionGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JavaList.ToLocalJniHandle (__this.Functions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps the java.util.List from getFunctions; the IList reads through to the Java list.
		/// </summary>
		public unsafe global::System.Collections.IList Functions {
			get {
				if (id_getFunctions == IntPtr.Zero)
					id_getFunctions = JNIEnv.GetMethodID (class_ref, "getFunctions", "()Ljava/util/List;");
				return JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getFunctions), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Returns the managed group's Name to Java as a new local string reference.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.IFunctionGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same lookup-and-cache pattern as Functions, converting the Java string to a managed
		/// string.
		/// </summary>
		public unsafe string Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef)!;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the Java-to-managed load delegate once; Action because load returns void.
		/// </summary>
		static Delegate GetLoad_Lnet_sourceforge_jeval_Evaluator_Handler ()
		{
			if (cb_load_Lnet_sourceforge_jeval_Evaluator_ == null)
				cb_load_Lnet_sourceforge_jeval_Evaluator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Load_Lnet_sourceforge_jeval_Evaluator_);
			return cb_load_Lnet_sourceforge_jeval_Evaluator_;
		}

		/// <summary>
		/// Passes a borrowed Evaluator from Java to the managed Load.
		/// </summary>
		static void n_Load_Lnet_sourceforge_jeval_Evaluator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.IFunctionGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Load (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls load(Evaluator) on the wrapped Java object; a null Evaluator is sent as a zero
		/// handle.
		/// </summary>
		public unsafe void Load (global::Net.Sourceforge.Jeval.Evaluator? p0)
		{
			if (id_load_Lnet_sourceforge_jeval_Evaluator_ == IntPtr.Zero)
				id_load_Lnet_sourceforge_jeval_Evaluator_ = JNIEnv.GetMethodID (class_ref, "load", "(Lnet/sourceforge/jeval/Evaluator;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_load_Lnet_sourceforge_jeval_Evaluator_, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the Java-to-managed unload delegate once and caches it.
		/// </summary>
		static Delegate GetUnload_Lnet_sourceforge_jeval_Evaluator_Handler ()
		{
			if (cb_unload_Lnet_sourceforge_jeval_Evaluator_ == null)
				cb_unload_Lnet_sourceforge_jeval_Evaluator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unload_Lnet_sourceforge_jeval_Evaluator_);
			return cb_unload_Lnet_sourceforge_jeval_Evaluator_;
		}

		/// <summary>
		/// Passes a borrowed Evaluator from Java to the managed Unload.
		/// </summary>
		static void n_Unload_Lnet_sourceforge_jeval_Evaluator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.IFunctionGroup> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Unload (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls unload(Evaluator) on the wrapped object, with the same argument handling as Load.
		/// </summary>
		public unsafe void Unload (global::Net.Sourceforge.Jeval.Evaluator? p0)
		{
			if (id_unload_Lnet_sourceforge_jeval_Evaluator_ == IntPtr.Zero)
				id_unload_Lnet_sourceforge_jeval_Evaluator_ = JNIEnv.GetMethodID (class_ref, "unload", "(Lnet/sourceforge/jeval/Evaluator;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_unload_Lnet_sourceforge_jeval_Evaluator_, __args);
		}
		/// <summary>
		/// Member table for the FunctionGroup interface, used by Validate and ThresholdType.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("net/sourceforge/jeval/function/FunctionGroup", typeof (IFunctionGroupInvoker));
	}

}
