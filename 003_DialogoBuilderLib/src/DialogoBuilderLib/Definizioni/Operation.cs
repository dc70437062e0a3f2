/*
 * Value struct pairing an OperationType with a main argument and extra arguments.
 */
using Base;

namespace DialogoBuilderLib
{
    public struct Operation
    {
        public OperationType tipo;
        public object mainParams;
        public object[] otherParams;
    }
}
