/*
 * Holds an operator's properties as references by name: the function it calls, left and right
 * operand types, negator, commutator, restrict and join functions, the hashes and merges flags,
 * and the owner.
 */
using Catalogs;

namespace DatabaseObjects.Postgres
{
    public class Operator : DatabaseObjectName, IOperator
    {
        public IFunctionName Function { get; set; }
        public IDataTypeName LeftType { get; set; }
        public IDataTypeName RightType { get; set; }
        public IOperatorName Negator { get; set; }
        public IOperatorName Commutator { get; set; }
        public IFunctionName Restrict { get; set; }
        public IFunctionName Join { get; set; }
        public bool Hashes { get; set; }
        public bool Merges { get; set; }
        public string Owner { get; set; }
    }
}
