using System;
using Android.Runtime;

namespace Net.Sourceforge.Jeval
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.sourceforge.jeval']/interface[@name='VariableResolver']"
	[Register ("net/sourceforge/jeval/VariableResolver", "", "Net.Sourceforge.Jeval.IVariableResolverInvoker")]
	public interface IVariableResolver : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='net.sourceforge.jeval']/interface[@name='VariableResolver']/method[@name='resolveVariable' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    	[global::Android.Runtime.Register ("resolveVariable", "(Ljava/lang/String;)Ljava/lang/String;", "GetResolveVariable_Ljava_lang_String_Handler:Net.Sourceforge.Jeval.IVariableResolverInvoker, MathExpressionParser")]
		string ResolveVariable (string p0);

	}
}
