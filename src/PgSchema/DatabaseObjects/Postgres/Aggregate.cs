/*
 * Plain holder for an aggregate: name, schema, owner, its state function and state type as typed
 * names, and its argument types, a list that can be null.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Aggregate : IAggregate
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Owner { get; set; }
        public IFunctionName StateFunction { get; set; }
        public IDataTypeName StateType { get; set; }
        public List<IDataTypeName> ArgumentTypes { get; set; }
    }
}
