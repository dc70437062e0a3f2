using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval
{
	[global::Android.Runtime.Register ("net/sourceforge/jeval/VariableResolver", DoNotGenerateAcw=true)]
	internal class IVariableResolverInvoker : global::Java.Lang.Object, IVariableResolver {

		/// <summary>
		/// A global reference to the wrapped object's own runtime class, not the interface class.
		/// It is set in the constructor, returned by ThresholdClass, used for method lookups and
		/// released in Dispose.
		/// </summary>
		new IntPtr class_ref;

		/// <summary>
		/// The interface class handle, used only by Validate to check the wrapped instance.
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

		/// <summary>
		/// Gives the managed peer for a Java handle, typed as the interface.
		/// </summary>
		public static new IVariableResolver GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IVariableResolver> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle. An object that does not implement the
		/// Java interface throws InvalidCastException naming both types.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "net.sourceforge.jeval.VariableResolver"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete stops a second Dispose from freeing the same global
			// reference again.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Wraps a Java object implementing VariableResolver so managed code can call it through
		/// the interface.
		/// </summary>
		public IVariableResolverInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that lives only in the current JNI frame.
			// It is turned into a global reference to keep it usable later, and the local one is
			// freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_resolveVariable_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate for the Java-to-managed direction on first use and caches it in the
		/// static field.
		/// </summary>
		static Delegate GetResolveVariable_Ljava_lang_String_Handler ()
		{
			if (cb_resolveVariable_Ljava_lang_String_ == null)
				cb_resolveVariable_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ResolveVariable_Ljava_lang_String_);
			return cb_resolveVariable_Ljava_lang_String_;
		}

		/// <summary>
		/// Called from Java: maps the handles back to the managed resolver and string, calls
		/// ResolveVariable, and returns the result as a new Java string.
		/// </summary>
		static IntPtr n_ResolveVariable_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.IVariableResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.ResolveVariable (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is looked up once per instance on the first call, against class_ref, and
		/// reused afterwards.
		/// </summary>
		IntPtr id_resolveVariable_Ljava_lang_String_;
		public unsafe string ResolveVariable (string p0)
		{
			if (id_resolveVariable_Ljava_lang_String_ == IntPtr.Zero)
				id_resolveVariable_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "resolveVariable", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// The returned local reference is handed to GetString to free. The argument's local
			// reference is freed on the next line.
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_resolveVariable_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Names the Java interface that java_class_ref and the other lookups resolve.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("net/sourceforge/jeval/VariableResolver", typeof (IVariableResolverInvoker));
	}
}
