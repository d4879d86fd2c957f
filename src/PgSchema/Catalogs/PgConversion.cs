/*
 * One encoding conversion with namespace and owner both as oids and as names; ConProc is text, and
 * ConDefault flags the default conversion for its encoding pair.
 */
namespace Catalogs
{
    public class PgConversion
    {
        public Oid Oid { get; set; }
        public string ConName { get; set; }
        public string Owner { get; set; }
        public string SchemaName { get; set; }
        public Oid ConNamespace { get; set; }
        public Oid ConOwner { get; set; }
        public string ConForEncoding { get; set; }
        public string ConToEncoding { get; set; }
        public string ConProc { get; set; }
        public bool ConDefault { get; set; }
    }
}
