namespace Catalogs.V2
{
    /// <summary>
    /// One index with its table, schema, access method and tablespace as names; key columns,
    /// operator classes, expressions and predicate arrive as text.
    /// </summary>
    public class PgClassIndex
    {
        public Oid Oid { get; set; }
        public string IndexName { get; set; }
        public string TableName { get; set; }
        public string SchemaName { get; set; }
        public string AccessMethodName { get; set; }
        public string TableSpace { get; set; }
        public Oid IndRelId { get; set; }
        /// <summary>
        /// Counts all columns, with IndnKeyAtts counting keys only: two key columns plus one
        /// INCLUDE column give 3 here and 2 there.
        /// </summary>
        public short IndNAtts { get; set; }
        public short IndnKeyAtts { get; set; }
        public bool IndIsUnique { get; set; }
        public bool IndIsExclusion { get; set; }
        public bool IndImmediate { get; set; }
        public string IndKey { get; set; }
        public string IndClass { get; set; }
        public string IndExpr { get; set; }
        public string IndPred { get; set; }
        public string Comment { get; set; }
    }
}
