/*
 * Plain holder for a collation: name, schema, OID, owner, a one-character provider code, and the
 * LC_COLLATE and LC_CTYPE settings.
 */
namespace DatabaseObjects.Postgres
{
    public class Collation : ICollation
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public char Provider { get; set; }
        public string LcCollate { get; set; }
        public string LcCType { get; set; }
    }
}
