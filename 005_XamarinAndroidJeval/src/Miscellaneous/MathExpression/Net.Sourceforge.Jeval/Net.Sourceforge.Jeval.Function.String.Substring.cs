/*
 * Wraps a Java string function object so managed code can call its name and execute methods, and
 * lets managed subclasses override them. Calls from C# go through _members, which finds each Java
 * method by name and JNI signature and invokes it on this wrapper's handle. Calls from Java into
 * an overriding managed subclass enter through the static n_ methods, whose delegates are built
 * lazily by the handler getters named in the Register attributes. Strings cross the boundary as
 * JNI references that are converted and then released.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Sourceforge.Jeval.Function.String {

  // Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.function.string']/class[@name='Substring']"
  [global::Android.Runtime.RegisterAttribute ("net/sourceforge/jeval/function/string/Substring", DoNotGenerateAcw = true)]
  public class Substring : global::Java.Lang.Object, global::Net.Sourceforge.Jeval.Function.IFunction {
    /// <summary>
    /// Delegate caches filled on first request by the matching handler getter, so each later
    /// request reuses the same delegate.
    /// </summary>
    static Delegate cb_getName;
    static Delegate cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;

    /// <summary>
    /// JNI class handle taken from the shared _members lookup.
    /// </summary>
    internal static IntPtr class_ref {
      get { return _members.JniPeerType.PeerReference.Handle; }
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
    /// Wraps an existing Java object; transfer decides whether this wrapper takes ownership of
    /// javaReference.
    /// </summary>
    protected Substring (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    [global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
    public unsafe Substring () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A nonzero handle means this wrapper is already bound to a Java object, so no second Java
      // instance is created.
      if (Handle != IntPtr.Zero)
        return;

      try {
        // Passing GetType() lets a managed subclass be created under its own Java type; the handle
        // is stored before FinishCreateInstance runs the Java no-argument constructor, so the
        // wrapper is bound while that constructor runs.
        JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
        SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
      } finally {
      }
    }

    static Delegate GetGetNameHandler ()
    {
      if (cb_getName == null)
        cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
      return cb_getName;
    }

    /// <summary>
    /// Entry point for Java calls to getName: finds the managed wrapper without taking ownership,
    /// reads Name (possibly overridden) and returns it as a new Java string.
    /// </summary>
    static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
    {
      global::Net.Sourceforge.Jeval.Function.String.Substring __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.String.Substring> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return JNIEnv.NewString (__this.Name);
    }

    public virtual unsafe string Name {
      // Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function.string']/class[@name='Substring']/method[@name='getName' and count(parameter)=0]"
      [global::Android.Runtime.RegisterAttribute ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
      get {
        try {
          // Virtual invocation lets Java-side overrides of getName take effect; the returned local
          // reference is handed to GetString, which converts and releases it.
          JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getName.()Ljava/lang/String;", this, null);
          return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
        }
      }
    }

    static Delegate GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler ()
    {
      if (cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ == null)
        cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_);
      return cb_execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_;
    }

    /// <summary>
    /// Entry point for Java calls to execute: wraps both arguments without taking ownership, calls
    /// the possibly overridden Execute and returns its result as a new local reference.
    /// </summary>
    static IntPtr n_Execute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
    {
      global::Net.Sourceforge.Jeval.Function.String.Substring __this = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.String.Substring> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      global::Net.Sourceforge.Jeval.Evaluator p0 = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Evaluator> (native_p0, JniHandleOwnership.DoNotTransfer);
      string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
      global::Net.Sourceforge.Jeval.Function.FunctionResult __ret = __this.Execute (p0, p1);
      return JNIEnv.ToLocalJniHandle (__ret);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function.string']/class[@name='Substring']/method[@name='execute' and count(parameter)=2 and parameter[1][@type='net.sourceforge.jeval.Evaluator'] and parameter[2][@type='java.lang.String']]"
    [global::Android.Runtime.RegisterAttribute ("execute", "(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", "GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler")]
    public virtual unsafe global::Net.Sourceforge.Jeval.Function.FunctionResult Execute (global::Net.Sourceforge.Jeval.Evaluator p0, string p1)
    {
      // The Java string is created before the try so the finally block always deletes it, even if
      // the call throws.
      IntPtr native_p1 = JNIEnv.NewString (p1);
      try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [2];
        // A null evaluator is passed to Java as a null reference.
        __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
        __args [1] = new JniArgumentValue (native_p1);
        JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("execute.(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", this, __args);
        // The result wrapper takes ownership of the returned local reference.
        global::Net.Sourceforge.Jeval.Function.FunctionResult __ret = global::Java.Lang.Object.GetObject<global::Net.Sourceforge.Jeval.Function.FunctionResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        return __ret;
      } finally {
        JNIEnv.DeleteLocalRef (native_p1);
      }
    }

    /// <summary>
    /// Shared by every member above; keyed by the Java class name and this managed type.
    /// </summary>
    internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/sourceforge/jeval/function/string/Substring", typeof (Substring));
  }
}
