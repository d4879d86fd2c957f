/*
 * Data holder pairing a relation identifier with one column name.
 */
namespace Catalogs.V2
{
    public class PgStatisticsTableAttribute
    {
        public Oid AttRelId { get; set; }
        public string AttName { get; set; }
    }
}
