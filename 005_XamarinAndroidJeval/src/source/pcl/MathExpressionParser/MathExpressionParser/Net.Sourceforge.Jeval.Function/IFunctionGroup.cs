/*
 * Declares the managed form of the Java function-group interface: a group has a name, exposes its
 * functions as a list, and can be loaded into or unloaded from an evaluator. Each member's
 * Register attribute gives the Java method and its JNI signature. It also names the handler on
 * IFunctionGroupInvoker that routes calls from Java to a managed implementation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Net.Sourceforge.Jeval.Function
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.sourceforge.jeval.function']/interface[@name='FunctionGroup']"
	[Register ("net/sourceforge/jeval/function/FunctionGroup", "", "Net.Sourceforge.Jeval.Function.IFunctionGroupInvoker")]
	public interface IFunctionGroup : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function']/interface[@name='FunctionGroup']/method[@name='getFunctions' and count(parameter)=0]"
		IList Functions {
    		// Java's List appears here as a non-generic IList, so callers receive elements typed
    		// as object and must cast them.
    		[global::Android.Runtime.Register ("getFunctions", "()Ljava/util/List;", "GetGetFunctionsHandler:Net.Sourceforge.Jeval.Function.IFunctionGroupInvoker, MathExpressionParser")]
    		get;
    	}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function']/interface[@name='FunctionGroup']/method[@name='load' and count(parameter)=1 and parameter[1][@type='net.sourceforge.jeval.Evaluator']]"
    	[global::Android.Runtime.Register ("load", "(Lnet/sourceforge/jeval/Evaluator;)V", "GetLoad_Lnet_sourceforge_jeval_Evaluator_Handler:Net.Sourceforge.Jeval.Function.IFunctionGroupInvoker, MathExpressionParser")]
		void Load (global::Net.Sourceforge.Jeval.Evaluator p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function']/interface[@name='FunctionGroup']/method[@name='getName' and count(parameter)=0]"
		string Name {
    		// Uses the same getName Java method and signature as IFunction, but resolves its
    		// handler through IFunctionGroupInvoker.
    		[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Net.Sourceforge.Jeval.Function.IFunctionGroupInvoker, MathExpressionParser")]
    		get;
    	}

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval.function']/interface[@name='FunctionGroup']/method[@name='unload' and count(parameter)=1 and parameter[1][@type='net.sourceforge.jeval.Evaluator']]"
    	[global::Android.Runtime.Register ("unload", "(Lnet/sourceforge/jeval/Evaluator;)V", "GetUnload_Lnet_sourceforge_jeval_Evaluator_Handler:Net.Sourceforge.Jeval.Function.IFunctionGroupInvoker, MathExpressionParser")]
		void Unload (global::Net.Sourceforge.Jeval.Evaluator p0);

	}
}
