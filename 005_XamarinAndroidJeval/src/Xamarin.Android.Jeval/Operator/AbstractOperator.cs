/*
 * Concrete subclass that lets the runtime wrap a Java AbstractOperator reference in a managed
 * object, since the abstract class itself cannot be created.
 */
using System;
using Android.Runtime;

namespace Net.Sourceforge.Jeval.Operator
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.sourceforge.jeval.operator']/class[@name='AbstractOperator']"
	[global::Android.Runtime.Register ("net/sourceforge/jeval/operator/AbstractOperator", DoNotGenerateAcw=true)]
	internal class AbstractOperatorInvoker : global::Net.Sourceforge.Jeval.Operator.AbstractOperator {

		public AbstractOperatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Peer table keyed to this subclass, used by JniPeerMembers and ThresholdType above
		/// instead of the base class's table.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("net/sourceforge/jeval/operator/AbstractOperator", typeof (AbstractOperatorInvoker));
	}
}
