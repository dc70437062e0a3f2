/*
 * Wraps the Java GreaterThanOperator class. Its evaluation, symbol and precedence members come
 * from AbstractOperator; this class adds its own peer-member table and a constructor that creates
 * the Java object.
 */
using System;
using Android.Runtime;

namespace Net.Sourceforge.Jeval.Operator
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='GreaterThanOperator']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/operator/GreaterThanOperator", DoNotGenerateAcw=true)]
	public class GreaterThanOperator : global::Net.Sourceforge.Jeval.Operator.AbstractOperator {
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
		/// Used when an existing Java reference is wrapped; transfer decides ownership of the
		/// handle.
		/// </summary>
		protected GreaterThanOperator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='GreaterThanOperator']/constructor[@name='GreaterThanOperator' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe GreaterThanOperator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An instance that already has a Java peer returns early so that no duplicate Java
			// object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The no-argument "()V" constructor needs no argument array, so null is passed.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The local reference becomes this instance's handle and is owned by it from here
				// on.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Ties the Java GreaterThanOperator class name to this managed type for the handle and
		/// type lookups above.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("net/sourceforge/jeval/operator/GreaterThanOperator", typeof (GreaterThanOperator));
	}
}
