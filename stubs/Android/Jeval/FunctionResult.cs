// Stand-in for the jeval jar's net.sourceforge.jeval.function.FunctionResult (Java side): a function's
// result text and its type (FunctionConstants: 0 numeric, 1 string).
namespace Jeval
{
    internal class FunctionResult
    {
        public const int FUNCTION_RESULT_TYPE_NUMERIC = 0;
        public const int FUNCTION_RESULT_TYPE_STRING = 1;

        readonly string result;
        readonly int type;

        public FunctionResult(string result, int type)
        {
            if (type < FUNCTION_RESULT_TYPE_NUMERIC || type > FUNCTION_RESULT_TYPE_STRING)
                throw new FunctionException("Invalid function result type.");
            this.result = result;
            this.type = type;
        }

        public string getResult() => result;

        public int getType() => type;
    }
}
