/*
 * One column name and number of the relation whose oid is AttRelId.
 */
namespace Catalogs
{
    public class PgAttribute
    {
        public Oid AttRelId { get; set; }
        public string AttName { get; set; }
        public short AttNum { get; set; }
    }
}
