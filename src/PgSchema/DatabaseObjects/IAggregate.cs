/*
 * Contract for an aggregate: owner, state function and state type as names, and a list of argument
 * type names.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IAggregate : INameable
    {
        string Owner { get; set; }
        IFunctionName StateFunction { get; set; }
        IDataTypeName StateType { get; set; }
        List<IDataTypeName> ArgumentTypes { get; set; }
    }
}
