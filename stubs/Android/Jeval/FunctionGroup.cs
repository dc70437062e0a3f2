// Stand-in for the jeval jar's interface net.sourceforge.jeval.function.FunctionGroup (Java side).
using System.Collections.Generic;

namespace Jeval
{
    internal interface FunctionGroup
    {
        string getName();

        List<object> getFunctions();

        void load(Evaluator evaluator);

        void unload(Evaluator evaluator);
    }
}
