/*
 * Data holder for one view column: relation identifier, name, default text and comment.
 */
namespace Catalogs.V2
{
    public class PgViewAttribute
    {
        public Oid AttRelId { get; set; }
        public string AttName { get; set; }
        public string ColumnDefault { get; set; }
        public string Comment { get; set; }
    }
}
