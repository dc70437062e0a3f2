// Stand-in for the jeval jar's operators (Java side): the interface net.sourceforge.jeval.operator.Operator,
// AbstractOperator and its subclasses (AdditionOperator, ... one instance per Java class, made by Create).
// Numbers: booleans are 1.0 and 0.0. Strings (quoted): + joins them, comparisons compare them.
using System;
using Java.Interop;

namespace Jeval
{
    internal class Operator : IJavaSideObject
    {
        public const string Package = "net/sourceforge/jeval/operator/";

        // Simple Java class names of the jar's operators, two-character symbols before one-character ones
        // that begin alike (the order Evaluator installs and searches them in).
        public static readonly string[] ClassNames = {
            "OpenParenthesesOperator", "ClosedParenthesesOperator", "AdditionOperator", "SubtractionOperator",
            "MultiplicationOperator", "DivisionOperator", "EqualOperator", "NotEqualOperator",
            "LessThanOrEqualOperator", "LessThanOperator", "GreaterThanOrEqualOperator", "GreaterThanOperator",
            "BooleanAndOperator", "BooleanOrOperator", "BooleanNotOperator", "ModulusOperator",
        };

        readonly string symbol;
        readonly int precedence;
        readonly bool unary;
        readonly string javaClassName;
        Func<double, double, double> binary;
        Func<double, double> unaryFunction;
        Func<int, bool> compare;   // string operators: the result of compareTo gives true/false
        bool joinsStrings;

        // new AbstractOperator(symbol, precedence[, unary]) (for a subclass of it).
        public Operator(string symbol, int precedence) : this(symbol, precedence, false) { }

        public Operator(string symbol, int precedence, bool unary) : this(symbol, precedence, unary, Package + "AbstractOperator") { }

        Operator(string symbol, int precedence, bool unary, string javaClassName)
        {
            this.symbol = symbol;
            this.precedence = precedence;
            this.unary = unary;
            this.javaClassName = javaClassName;
        }

        public static Operator Create(string className)
        {
            switch (className) {
            case "OpenParenthesesOperator": return new Operator("(", 0, false, Package + className);
            case "ClosedParenthesesOperator": return new Operator(")", 0, false, Package + className);
            case "AdditionOperator": return new Operator("+", 5, true, Package + className) { binary = (a, b) => a + b, unaryFunction = a => a, joinsStrings = true };
            case "SubtractionOperator": return new Operator("-", 5, true, Package + className) { binary = (a, b) => a - b, unaryFunction = a => -a };
            case "MultiplicationOperator": return new Operator("*", 6, false, Package + className) { binary = (a, b) => a * b };
            case "DivisionOperator": return new Operator("/", 6, false, Package + className) { binary = (a, b) => a / b };
            case "ModulusOperator": return new Operator("%", 6, false, Package + className) { binary = (a, b) => a % b };
            case "EqualOperator": return new Operator("==", 3, false, Package + className) { binary = (a, b) => Bool(a == b), compare = c => c == 0 };
            case "NotEqualOperator": return new Operator("!=", 3, false, Package + className) { binary = (a, b) => Bool(a != b), compare = c => c != 0 };
            case "LessThanOperator": return new Operator("<", 4, false, Package + className) { binary = (a, b) => Bool(a < b), compare = c => c < 0 };
            case "LessThanOrEqualOperator": return new Operator("<=", 4, false, Package + className) { binary = (a, b) => Bool(a <= b), compare = c => c <= 0 };
            case "GreaterThanOperator": return new Operator(">", 4, false, Package + className) { binary = (a, b) => Bool(a > b), compare = c => c > 0 };
            case "GreaterThanOrEqualOperator": return new Operator(">=", 4, false, Package + className) { binary = (a, b) => Bool(a >= b), compare = c => c >= 0 };
            case "BooleanAndOperator": return new Operator("&&", 2, false, Package + className) { binary = (a, b) => Bool(a == 1 && b == 1) };
            case "BooleanOrOperator": return new Operator("||", 1, false, Package + className) { binary = (a, b) => Bool(a == 1 || b == 1) };
            case "BooleanNotOperator": return new Operator("!", 0, true, Package + className) { unaryFunction = a => a == 1 ? 0 : 1 };
            }
            throw new ArgumentException("No operator class " + className);
        }

        static double Bool(bool value) => value ? 1 : 0;

        public string JavaClassName => javaClassName;

        public bool IsOpenParentheses => javaClassName == Package + "OpenParenthesesOperator";

        public bool IsClosedParentheses => javaClassName == Package + "ClosedParenthesesOperator";

        public string getSymbol() => symbol;

        public int getPrecedence() => precedence;

        public int getLength() => symbol.Length;

        public bool isUnary() => unary;

        public double evaluate(double leftOperand, double rightOperand) => binary == null ? 0 : binary(leftOperand, rightOperand);

        public double evaluate(double operand) => unaryFunction == null ? 0 : unaryFunction(operand);

        public string evaluate(string leftOperand, string rightOperand)
        {
            if (joinsStrings)
                return leftOperand.Substring(0, leftOperand.Length - 1) + rightOperand.Substring(1);
            if (compare != null)
                return compare(string.CompareOrdinal(leftOperand, rightOperand)) ? "1.0" : "0.0";
            throw new EvaluationException("Invalid operation for a string.");
        }
    }
}
