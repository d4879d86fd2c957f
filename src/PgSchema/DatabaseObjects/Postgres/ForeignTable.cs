/*
 * Holds a foreign table and its parts as plain data. The table carries its server, options,
 * inherited parents and privileges. Each column carries its type, collation, default and
 * per-column options. Each named check constraint carries its definition text.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class ForeignTable : IForeignTable
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string Comment { get; set; }
        public string ServerName { get; set; }
        public List<string> Options { get; set; }
        public List<IForeignTableColumn> Columns { get; set; }
        public List<IForeignTableCheckConstraint> CheckConstraints { get; set; }
        public List<DatabaseObjectName> ParentTables { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }

    /// <summary>
    /// As filled by ForeignTableMaker, type and collation are kept as separate schema and name
    /// strings. IsArray marks an array column, and DataType then holds the element type.
    /// </summary>
    public class ForeignTableColumn : IForeignTableColumn
    {
        public string Name { get; set; }
        public string DataTypeSchema { get; set; }
        public string DataType { get; set; }
        public bool IsArray { get; set; }
        public string CollationSchema { get; set; }
        public string Collation { get; set; }
        public bool NotNull { get; set; }
        public string Default { get; set; }
        public List<string> Options { get; set; }
        public string Comment { get; set; }
    }

    public class ForeignTableCheckConstraint : IForeignTableCheckConstraint
    {
        public string Name { get; set; }
        public string Definition { get; set; }
    }
}
