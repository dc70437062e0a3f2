// Stand-in for the jeval jar's net.sourceforge.jeval.function.math.MathFunctions (Java side): the group of
// the math functions that an Evaluator loads.
using System.Collections.Generic;

namespace Jeval
{
    internal class MathFunctions : FunctionGroup
    {
        readonly List<object> functions = new List<object>();

        public MathFunctions()
        {
            foreach (string c in MathFunction.ClassNames)
                functions.Add(MathFunction.Create(c));
        }

        public string getName() => "numberFunctions";

        public List<object> getFunctions() => functions;

        public void load(Evaluator evaluator)
        {
            foreach (Function f in functions)
                evaluator.putFunction(f);
        }

        public void unload(Evaluator evaluator)
        {
            foreach (Function f in functions)
                evaluator.removeFunction(f.getName());
        }
    }
}
