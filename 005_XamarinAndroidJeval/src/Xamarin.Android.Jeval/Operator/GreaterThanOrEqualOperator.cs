/*
 * Wraps the Java GreaterThanOrEqualOperator class. All operator behaviour is inherited from
 * AbstractOperator, which forwards calls to Java; this class supplies the peer-member table for
 * its own Java class and a constructor that creates that object.
 */
using System;
using Android.Runtime;

namespace Net.Sourceforge.Jeval.Operator
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='GreaterThanOrEqualOperator']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/operator/GreaterThanOrEqualOperator", DoNotGenerateAcw=true)]
	public class GreaterThanOrEqualOperator : global::Net.Sourceforge.Jeval.Operator.AbstractOperator {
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
		/// Protected constructor for wrapping a Java reference that already exists, with ownership
		/// given by transfer.
		/// </summary>
		protected GreaterThanOrEqualOperator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='GreaterThanOrEqualOperator']/constructor[@name='GreaterThanOrEqualOperator' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GreaterThanOrEqualOperator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The early return stops a second Java object from being created when a peer is
			// already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object through its no-argument constructor; GetType() lets a
				// derived class ask for its own type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Binds the returned local reference as this object's handle, which then owns it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Peer-member table for the GreaterThanOrEqualOperator Java class, read by class_ref,
		/// JniPeerMembers and the threshold properties.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("net/sourceforge/jeval/operator/GreaterThanOrEqualOperator", typeof (GreaterThanOrEqualOperator));
	}
}
