/*
 * Exposes a Java expression operator to .NET code. Each Register attribute ties a member to a Java
 * method by its name and JNI signature, and names the handler on IOperatorInvoker, in the
 * MathExpressionParser assembly, that dispatches the call.
 */
using System;
using Android.Runtime;

namespace Net.Sourceforge.Jeval.Operator {
	/// <summary>
	/// The third argument names the invoker type that wraps Java objects implementing this
	/// interface.
	/// </summary>
	[Register ("net/sourceforge/jeval/operator/Operator", "", "Net.Sourceforge.Jeval.Operator.IOperatorInvoker")]
	public interface IOperator : IJavaObject {

		bool IsUnary {
			[Register ("isUnary", "()Z", "GetIsUnaryHandler:Net.Sourceforge.Jeval.Operator.IOperatorInvoker, MathExpressionParser")] get;
		}

		int Length {
			[Register ("getLength", "()I", "GetGetLengthHandler:Net.Sourceforge.Jeval.Operator.IOperatorInvoker, MathExpressionParser")] get;
		}

		int Precedence {
			[Register ("getPrecedence", "()I", "GetGetPrecedenceHandler:Net.Sourceforge.Jeval.Operator.IOperatorInvoker, MathExpressionParser")] get;
		}

		string Symbol {
			[Register ("getSymbol", "()Ljava/lang/String;", "GetGetSymbolHandler:Net.Sourceforge.Jeval.Operator.IOperatorInvoker, MathExpressionParser")] get;
		}

		/// <summary>
		/// The "(D)D" signature takes one double and returns a double.
		/// </summary>
		[Register ("evaluate", "(D)D", "GetEvaluate_DHandler:Net.Sourceforge.Jeval.Operator.IOperatorInvoker, MathExpressionParser")]
		double Evaluate (double p0);

		/// <summary>
		/// The "(DD)D" signature takes two doubles and returns a double.
		/// </summary>
		[Register ("evaluate", "(DD)D", "GetEvaluate_DDHandler:Net.Sourceforge.Jeval.Operator.IOperatorInvoker, MathExpressionParser")]
		double Evaluate (double p0, double p1);

		/// <summary>
		/// This overload takes two Java strings and returns a Java string.
		/// </summary>
		[Register ("evaluate", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetEvaluate_Ljava_lang_String_Ljava_lang_String_Handler:Net.Sourceforge.Jeval.Operator.IOperatorInvoker, MathExpressionParser")]
		string Evaluate (string p0, string p1);

	}
}
