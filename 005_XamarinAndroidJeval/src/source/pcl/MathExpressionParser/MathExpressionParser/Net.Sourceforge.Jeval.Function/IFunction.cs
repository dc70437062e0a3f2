/*
 * Declares the managed form of the evaluator's Java function interface: a name, plus an execute
 * call that takes the evaluator and a string argument and returns a function result. Each Register
 * attribute links a member to its Java method and JNI signature. It also names the invoker type
 * whose handlers forward Java calls to managed implementations.
 */
using System;
using Android.Runtime;

namespace Net.Sourceforge.Jeval.Function
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.sourceforge.jeval.function']/interface[@name='Function']"
	[Register ("net/sourceforge/jeval/function/Function", "", "Net.Sourceforge.Jeval.Function.IFunctionInvoker")]
	public interface IFunction : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function']/interface[@name='Function']/method[@name='getName' and count(parameter)=0]"
		string Name {
    		// The handler is looked up on IFunctionInvoker in the MathExpressionParser assembly,
    		// not on the class that implements the interface.
    		[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Net.Sourceforge.Jeval.Function.IFunctionInvoker, MathExpressionParser")]
    		get;
    	}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function']/interface[@name='Function']/method[@name='execute' and count(parameter)=2 and parameter[1][@type='net.sourceforge.jeval.Evaluator'] and parameter[2][@type='java.lang.String']]"
    	[global::Android.Runtime.Register ("execute", "(Lnet/sourceforge/jeval/Evaluator;Ljava/lang/String;)Lnet/sourceforge/jeval/function/FunctionResult;", "GetExecute_Lnet_sourceforge_jeval_Evaluator_Ljava_lang_String_Handler:Net.Sourceforge.Jeval.Function.IFunctionInvoker, MathExpressionParser")]
		FunctionResult Execute (global::Net.Sourceforge.Jeval.Evaluator p0, string p1);

	}
}
