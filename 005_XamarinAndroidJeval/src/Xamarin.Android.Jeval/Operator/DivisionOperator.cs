/*
 * Wraps the Java DivisionOperator class. It inherits every operator member from AbstractOperator
 * and adds only the JNI plumbing and a no-argument constructor that creates the Java object.
 */
using System;
using Android.Runtime;

namespace Net.Sourceforge.Jeval.Operator
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='DivisionOperator']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/operator/DivisionOperator", DoNotGenerateAcw=true)]
	public class DivisionOperator : global::Net.Sourceforge.Jeval.Operator.AbstractOperator {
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
		/// Wraps an existing Java reference instead of creating a new object; transfer states who
		/// owns the handle.
		/// </summary>
		protected DivisionOperator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='DivisionOperator']/constructor[@name='DivisionOperator' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DivisionOperator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already bound to this instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Uses the "()V" constructor, so null is passed for the argument array; GetType()
				// keeps the concrete subclass type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Takes ownership of the local reference returned by StartCreateInstance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Maps the Java DivisionOperator class to this type; class_ref and the threshold
		/// properties read from it.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("net/sourceforge/jeval/operator/DivisionOperator", typeof (DivisionOperator));
	}
}
