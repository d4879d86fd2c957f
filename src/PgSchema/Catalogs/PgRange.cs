/*
 * One range type by name with its subtype, collation, operator and functions as text; PgCatalog
 * keeps these in a list.
 */
namespace Catalogs
{
    public class PgRange
    {
        public Oid RngTypid { get; set; }
        public string NspName { get; set; }
        public string RangeName { get; set; }
        public string SubTypeName { get; set; }
        public string Collation { get; set; }
        public string SubOperator { get; set; }
        public string RngCanonical { get; set; }
        public string RngSubdiff { get; set; }
    }
}
