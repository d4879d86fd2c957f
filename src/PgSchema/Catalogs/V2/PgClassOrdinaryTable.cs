/*
 * One ordinary table with its namespace, type, owner and tablespace as names, flattened together
 * with its primary key and partitioning details.
 */
namespace Catalogs.V2
{
    public class PgClassOrdinaryTable
    {
        public Oid Oid { get; set; }
        public string RelName { get; set; }
        public string RelNamespace { get; set; }
        public string RelOfType { get; set; }
        public string RelOwner { get; set; }
        public string RelTablespace { get; set; }
        public string ClusteredOnIndex { get; set; }
        /// <summary>
        /// 'p' permanent, 'u' unlogged, 't' temporary.
        /// </summary>
        public char RelPersistence { get; set; }
        public char RelKind { get; set; }
        public bool RelHasOids { get; set; }
        public bool RelRowSecurity { get; set; }
        public bool RelForceRowSecurity { get; set; }
        public bool RelIsPopulated { get; set; }
        /// <summary>
        /// 'd' default, 'n' nothing, 'f' full, 'i' index.
        /// </summary>
        public char RelReplIdent { get; set; }
        public string RelAcl { get; set; }
        public string[] RelOptions { get; set; }
        public string Comment { get; set; }
        public string PrimaryKeyName { get; set; }
        /// <summary>
        /// Column numbers like AttNum, not positions, so after a dropped column the numbers skip a
        /// value.
        /// </summary>
        public short[] PrimaryKeyCols { get; set; }
        public string[] PrimaryKeyOptions { get; set; }
        public bool PrimaryKeyDeferrable { get; set; }
        public bool PrimaryKeyDeferred { get; set; }
        public char PartitionedBy { get; set; }
        /// <summary>
        /// PostgreSQL stores 0 for a partition key that is an expression rather than a column.
        /// </summary>
        public short[] PartitioningColumns { get; set; }
        public string PartitionBound { get; set; }
    }
}
