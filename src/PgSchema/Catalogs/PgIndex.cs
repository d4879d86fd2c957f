/*
 * One index: IndexRelId is the index's own oid and IndRelId its table's; key columns, expressions
 * and predicate are carried as text.
 */
namespace Catalogs
{
    public class PgIndex
    {
        public Oid IndexRelId { get; set; }
        public Oid IndRelId { get; set; }
        public bool IndIsUnique { get; set; }
        public bool IndIsPrimary { get; set; }
        public bool IndIsExclusion { get; set; }
        public bool IndImmediate { get; set; }
        public string IndKey { get; set; }
        public string IndExpr { get; set; }
        public string IndPred { get; set; }
    }
}
