// Stand-in for the jeval jar's net.sourceforge.jeval.function.FunctionException (Java side): a function
// given arguments it can not use.
using System;

namespace Jeval
{
    internal class FunctionException : Exception
    {
        public FunctionException(string message) : base(message) { }

        public FunctionException(string message, Exception cause) : base(message, cause) { }
    }
}
