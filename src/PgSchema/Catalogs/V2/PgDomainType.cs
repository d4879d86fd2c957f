/*
 * Data holder for one domain, with its base type and collation each held as a name plus schema
 * rather than an identifier, along with nullability, dimension count, type modifier, default text
 * and comment.
 */
namespace Catalogs.V2
{
    public class PgDomainType
    {
        public Oid Oid { get; set; }
        public string TypName { get; set; }
        public string TypNamespace { get; set; }
        public string TypOwner { get; set; }
        public string TypAcl { get; set; }
        public bool TypNotNull { get; set; }
        public int TypNDims { get; set; }
        public int TypTypMod { get; set; }
        public string TypDefault { get; set; }
        public string TypCollation { get; set; }
        public string TypCollationNamespace { get; set; }
        public string TypBaseType { get; set; }
        public string TypBaseTypeNamespace { get; set; }
        public string Comment { get; set; }
    }
}
