/*
 * Empty marker interfaces that type a name as a function, a data type or an operator.
 */
namespace DatabaseObjects
{
    public interface IFunctionName : INameable
    {
    }

    public interface IDataTypeName : INameable
    {
    }

    public interface IOperatorName : INameable
    {
    }
}
