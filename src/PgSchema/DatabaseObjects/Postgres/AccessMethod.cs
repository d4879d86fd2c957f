/*
 * Plain settable holder for an access method: name, schema, OID, handler function name and a
 * one-character type code.
 */
namespace DatabaseObjects.Postgres
{
    public class AccessMethod : IAccessMethod
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Handler { get; set; }
        public char Type { get; set; }
    }
}
