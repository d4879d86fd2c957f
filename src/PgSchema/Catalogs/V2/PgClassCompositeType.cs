/*
 * One composite type with names for namespace and owner; TypRelId is the oid of the relation that
 * describes its columns.
 */
namespace Catalogs.V2
{
    public class PgClassCompositeType
    {
        public Oid Oid { get; set; }
        public string TypName { get; set; }
        public string TypNamespace { get; set; }
        public string TypOwner { get; set; }
        public Oid TypRelId { get; set; }
        public string TypAcl { get; set; }
        public string Comment { get; set; }
    }
}
