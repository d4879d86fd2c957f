/*
 * Holds an operator family as plain data: its name, schema, oid, owner and the index access
 * method.
 */
namespace DatabaseObjects.Postgres
{
    public class OperatorFamily : IOperatorFamily
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string AccessMethod { get; set; }
        public string Owner { get; set; }
    }
}
