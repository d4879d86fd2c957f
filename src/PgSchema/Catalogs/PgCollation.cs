/*
 * One collation carrying both the namespace and owner oids and their resolved names, so readers
 * can match by oid or print names without a further lookup.
 */
namespace Catalogs
{
    public class PgCollation
    {
        public Oid Oid { get; set; }
        public string CollName { get; set; }
        public Oid CollNamespace { get; set; }
        public string SchemaName { get; set; }
        public string Owner { get; set; }
        public Oid CollOwner { get; set; }
        public int CollEncoding { get; set; }
        public string CollCollate { get; set; }
        public string CollCType { get; set; }
        public char CollProvider { get; set; }
    }
}
