/*
 * Data holder for one enum type: identifier, name, schema, owner and comment, with no behaviour.
 */
namespace Catalogs.V2
{
    public class PgEnumType
    {
        public Oid Oid { get; set; }
        public string TypName { get; set; }
        public string TypNamespace { get; set; }
        public string TypOwner { get; set; }
        public string Comment { get; set; }
    }
}
