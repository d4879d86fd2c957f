/*
 * Holds one index: its flags, access method, table, predicate, tablespace and the ordered key
 * columns and included columns. IndexFactory and IndexMaker fill it; only IndexMaker sets
 * TableSpace and IncludedColumns.
 */
using System.Collections.Generic;
using Catalogs;
namespace DatabaseObjects.Postgres
{
    class Index : IIndex
    {
        public Index()
        {
        }

        public bool IsUnique { get; set; }
        public bool IsImmediate { get; set; }
        public bool IsExclusion { get; set; }
        public bool IsPrimary { get; set; }
        public string AccessMethod { get; set; }
        public string TableName { get; set; }
        public string Comment { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        /// <summary>
        /// Entries may be plain columns or expressions, in index key order.
        /// </summary>
        public List<IColumnName> Columns { get; set; }
        public string TableSpace { get; set; }
        public string Predicate { get; set; }
        public List<IColumnName> IncludedColumns { get; set; }
    }
}
