// Stand-in for the jeval jar's class table (Java side): the Java classes of net.sourceforge.jeval that the
// binding in 005_XamarinAndroidJeval names, with their superclasses, interfaces and constructors, for the
// JNI stand-in (Java.Interop/JavaClass.cs).
using Java.Interop;

namespace Jeval
{
    internal static class JevalClasses
    {
        const string Root = "net/sourceforge/jeval/";
        const string FunctionInterface = Root + "function/Function";
        const string OperatorInterface = Operator.Package + "Operator";

        public static void Register()
        {
            JavaClass.Define(Root + "Evaluator", "java/lang/Object", typeof(Evaluator))
                .Constructor("()V", a => new Evaluator())
                .Constructor("(CZZZZ)V", a => new Evaluator((char) a[0], (bool) a[1], (bool) a[2], (bool) a[3], (bool) a[4]));
            JavaClass.DefineInterface(Root + "VariableResolver", typeof(VariableResolver));
            JavaClass.Define(Root + "EvaluationException", "java/lang/Exception", typeof(EvaluationException));
            JavaClass.Define(Root + "function/FunctionException", "java/lang/Exception", typeof(FunctionException));

            JavaClass.DefineInterface(FunctionInterface, typeof(Function));
            JavaClass.DefineInterface(Root + "function/FunctionGroup", typeof(FunctionGroup));
            JavaClass.Define(Root + "function/FunctionResult", "java/lang/Object", typeof(FunctionResult))
                .Constructor("(Ljava/lang/String;I)V", a => new FunctionResult((string) a[0], (int) a[1]));
            JavaClass.Define(Root + "function/FunctionHelper", "java/lang/Object", typeof(FunctionHelper))
                .Constructor("()V", a => new FunctionHelper());

            JavaClass.DefineInterface(OperatorInterface, typeof(Operator));
            JavaClass.Define(Operator.Package + "AbstractOperator", "java/lang/Object", null, OperatorInterface)
                .Constructor("(Ljava/lang/String;I)V", a => new Operator((string) a[0], (int) a[1]))
                .Constructor("(Ljava/lang/String;IZ)V", a => new Operator((string) a[0], (int) a[1], (bool) a[2]));
            foreach (string name in Operator.ClassNames) {
                string c = name;
                JavaClass.Define(Operator.Package + c, Operator.Package + "AbstractOperator", null)
                    .Constructor("()V", a => Operator.Create(c));
            }

            foreach (string name in MathFunction.ClassNames) {
                string c = name;
                JavaClass.Define(MathFunction.Package + c, "java/lang/Object", null, FunctionInterface)
                    .Constructor("()V", a => MathFunction.Create(c));
            }
            JavaClass.Define(MathFunction.Package + "MathFunctions", "java/lang/Object", typeof(MathFunctions), Root + "function/FunctionGroup")
                .Constructor("()V", a => new MathFunctions());

            foreach (string name in StringFunction.ClassNames) {
                string c = name;
                JavaClass.Define(StringFunction.Package + c, "java/lang/Object", null, FunctionInterface)
                    .Constructor("()V", a => StringFunction.Create(c));
            }
            JavaClass.Define(StringFunction.Package + "StringFunctions", "java/lang/Object", typeof(StringFunctions), Root + "function/FunctionGroup")
                .Constructor("()V", a => new StringFunctions());
        }
    }
}
