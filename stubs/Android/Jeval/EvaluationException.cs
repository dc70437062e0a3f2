// Stand-in for the jeval jar's net.sourceforge.jeval.EvaluationException (Java side): an expression that
// can not be evaluated. It reaches .NET as a Java.Lang.Exception (see Java.Interop/JniCalls.cs).
using System;

namespace Jeval
{
    internal class EvaluationException : Exception
    {
        public EvaluationException(string message) : base(message) { }

        public EvaluationException(string message, Exception cause) : base(message, cause) { }
    }
}
