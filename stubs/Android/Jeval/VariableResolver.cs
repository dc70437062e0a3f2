// Stand-in for the jeval jar's interface net.sourceforge.jeval.VariableResolver (Java side).
namespace Jeval
{
    internal interface VariableResolver
    {
        string resolveVariable(string variableName);
    }
}
