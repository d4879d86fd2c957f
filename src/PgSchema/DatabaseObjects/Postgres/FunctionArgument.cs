/*
 * Holds one function argument: its type name and that type's schema, the argument name, its mode,
 * its default expression and an array flag.
 */
namespace DatabaseObjects.Postgres
{
    public class FunctionArgument: IFunctionArgument
    {
        public string ArgumentType { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }        
        public uint Oid { get; set; }
        public string Comment { get; set; }
        public ArgMode ArgumentMode { get; set; }
        public string Default { get; set; }
        public bool IsArray { get; set; }
    }
}
