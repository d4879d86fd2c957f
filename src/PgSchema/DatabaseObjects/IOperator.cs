/*
 * Contract for an operator: function, left and right types, negator, commutator, and restrict and
 * join functions as name objects, plus hash and merge flags and owner.
 */
namespace DatabaseObjects
{
    public interface IOperator : INameable
    {
        IFunctionName Function { get; set; }
        IDataTypeName LeftType { get; set; }
        IDataTypeName RightType { get; set; }
        IOperatorName Negator { get; set; }
        IOperatorName Commutator { get; set; }
        IFunctionName Restrict { get; set; }
        IFunctionName Join { get; set; }
        bool Hashes { get; set; }
        bool Merges { get; set; }
        string Owner { get; set; }
    }
}
