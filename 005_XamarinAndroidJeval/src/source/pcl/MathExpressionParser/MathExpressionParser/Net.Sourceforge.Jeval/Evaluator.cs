/*
 * Managed binding for the Java class net.sourceforge.jeval.Evaluator, reached through JNI. The
 * parameterless constructor creates the Java object unless a handle is already set. Evaluate turns
 * the managed string into a Java string, calls the Java evaluate method and converts the returned
 * Java string back. The static handler and the n_ method carry the reverse path, letting a Java
 * call to evaluate reach Evaluate on the managed object, including any override. Every lookup goes
 * through the shared static _members, which names the Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval']/class[@name='Evaluator']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/Evaluator", DoNotGenerateAcw=true)]
	public class Evaluator : global::Java.Lang.Object {
		/// <summary>
		/// The JNI handle of the Java class, taken from _members.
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
		/// The base type compares these two class values with the runtime type when choosing how
		/// calls on a subclass are dispatched.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java instance that already exists. The transfer argument says who owns the given
		/// reference.
		/// </summary>
		protected Evaluator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.sourceforge.jeval']/class[@name='Evaluator']/constructor[@name='Evaluator' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Evaluator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, a Java object exists and a second one must not be
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation is split into two steps. The handle is taken over as a local reference
				// between them, so the managed object is bound before the Java constructor runs in
				// FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate cb_evaluate_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetEvaluate_Ljava_lang_String_Handler ()
		{
			// The delegate is built once and cached in the static field, so the runtime reuses it
			// for every registration.
			if (cb_evaluate_Ljava_lang_String_ == null)
				cb_evaluate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Evaluate_Ljava_lang_String_);
			return cb_evaluate_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java: the native handles are mapped back to the managed object and
		/// string, and the virtual Evaluate is called, so a managed override runs. The result goes
		/// back as a new Java string.
		/// </summary>
		static IntPtr n_Evaluate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Sourceforge.Jeval.Evaluator __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Evaluate (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval']/class[@name='Evaluator']/method[@name='evaluate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("evaluate", "(Ljava/lang/String;)Ljava/lang/String;", "GetEvaluate_Ljava_lang_String_Handler")]
		public virtual unsafe string Evaluate (string p0)
		{
			// The Java copy of the argument is a local reference, freed in finally even when the
			// call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Invoked virtually, so a Java subclass override of evaluate is honored. The
				// returned local reference is handed to GetString to free.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("evaluate.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("net/sourceforge/jeval/Evaluator", typeof (Evaluator));
	}
}
