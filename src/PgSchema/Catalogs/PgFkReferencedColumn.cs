/*
 * Same fields as PgAttribute, for the columns a foreign key references.
 */
namespace Catalogs
{
    public class PgFkReferencedColumn
    {
        public Oid AttRelId { get; set; }
        public string AttName { get; set; }
        public short AttNum { get; set; }
    }
}
