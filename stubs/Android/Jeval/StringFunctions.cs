// Stand-in for the jeval jar's net.sourceforge.jeval.function.string.StringFunctions (Java side): the group of
// the string functions that an Evaluator loads.
using System.Collections.Generic;

namespace Jeval
{
    internal class StringFunctions : FunctionGroup
    {
        readonly List<object> functions = new List<object>();

        public StringFunctions()
        {
            foreach (string c in StringFunction.ClassNames)
                functions.Add(StringFunction.Create(c));
        }

        public string getName() => "stringFunctions";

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
