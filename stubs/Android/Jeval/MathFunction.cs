// Stand-in for the jeval jar's math functions (Java side): net.sourceforge.jeval.function.math.Abs, Acos,
// ... ToRadians, one instance per Java class, made by Create. Each takes its numbers from the argument text
// and gives java.lang.Math's result as a numeric FunctionResult.
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Jeval
{
    internal sealed class MathFunction : Function, IJavaSideObject
    {
        public const string Package = "net/sourceforge/jeval/function/math/";

        public static readonly string[] ClassNames = {
            "Abs", "Acos", "Asin", "Atan", "Atan2", "Ceil", "Cos", "Exp", "Floor", "IEEEremainder", "Log",
            "Max", "Min", "Pow", "Random", "Rint", "Round", "Sin", "Sqrt", "Tan", "ToDegrees", "ToRadians",
        };

        static readonly System.Random random = new System.Random();

        readonly string name;
        readonly string className;
        readonly Func<double, double> one;
        readonly Func<double, double, double> two;
        readonly Func<double> none;

        MathFunction(string className, string name, Func<double, double> one = null, Func<double, double, double> two = null, Func<double> none = null)
        {
            this.className = className;
            this.name = name;
            this.one = one;
            this.two = two;
            this.none = none;
        }

        public static MathFunction Create(string className)
        {
            switch (className) {
            case "Abs": return new MathFunction(className, "abs", Math.Abs);
            case "Acos": return new MathFunction(className, "acos", Math.Acos);
            case "Asin": return new MathFunction(className, "asin", Math.Asin);
            case "Atan": return new MathFunction(className, "atan", Math.Atan);
            case "Atan2": return new MathFunction(className, "atan2", two: Math.Atan2);
            case "Ceil": return new MathFunction(className, "ceil", Math.Ceiling);
            case "Cos": return new MathFunction(className, "cos", Math.Cos);
            case "Exp": return new MathFunction(className, "exp", Math.Exp);
            case "Floor": return new MathFunction(className, "floor", Math.Floor);
            case "IEEEremainder": return new MathFunction(className, "IEEEremainder", two: Math.IEEERemainder);
            case "Log": return new MathFunction(className, "log", Math.Log);
            case "Max": return new MathFunction(className, "max", two: Math.Max);
            case "Min": return new MathFunction(className, "min", two: Math.Min);
            case "Pow": return new MathFunction(className, "pow", two: Math.Pow);
            case "Random": return new MathFunction(className, "random", none: () => { lock (random) return random.NextDouble(); });
            case "Rint": return new MathFunction(className, "rint", a => Math.Round(a, MidpointRounding.ToEven));
            // Math.round(double) gives a long: the nearest integer, halves up.
            case "Round": return new MathFunction(className, "round", a => double.IsNaN(a) ? 0 : Math.Floor(a + 0.5));
            case "Sin": return new MathFunction(className, "sin", Math.Sin);
            case "Sqrt": return new MathFunction(className, "sqrt", Math.Sqrt);
            case "Tan": return new MathFunction(className, "tan", Math.Tan);
            case "ToDegrees": return new MathFunction(className, "toDegrees", a => a * 57.29577951308232);
            case "ToRadians": return new MathFunction(className, "toRadians", a => a * 0.017453292519943295);
            }
            throw new ArgumentException("No math function class " + className);
        }

        public string JavaClassName => Package + className;

        public string getName() => name;

        public FunctionResult execute(Evaluator evaluator, string arguments)
        {
            double result;
            if (two != null) {
                List<object> numbers = FunctionHelper.getDoubles(arguments, ',');
                if (numbers.Count != 2)
                    throw new FunctionException("Two numeric arguments are required.");
                result = two((double) numbers[0], (double) numbers[1]);
            } else if (none != null) {
                if (arguments.Trim().Length > 0)
                    throw new FunctionException("No arguments are required.");
                result = none();
            } else {
                double number;
                try {
                    number = JavaDouble.Parse(arguments);
                } catch (Exception e) {
                    throw new FunctionException("Invalid argument.", e);
                }
                result = one(number);
            }
            return new FunctionResult(JavaDouble.ToString(result), FunctionResult.FUNCTION_RESULT_TYPE_NUMERIC);
        }
    }
}
