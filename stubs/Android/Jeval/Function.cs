// Stand-in for the jeval jar's interface net.sourceforge.jeval.function.Function (Java side).
namespace Jeval
{
    internal interface Function
    {
        string getName();

        FunctionResult execute(Evaluator evaluator, string arguments);
    }
}
