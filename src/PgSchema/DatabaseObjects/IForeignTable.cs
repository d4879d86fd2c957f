/*
 * Contracts for a foreign table, its columns and its check constraints. The table holds its owner,
 * comment, server name, options, parent tables as name pairs and privileges. Columns and check
 * constraints declare their own Name rather than extending INameable, so they carry no schema
 * name.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IForeignTable : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Comment { get; set; }
        string ServerName { get; set; }
        List<string> Options { get; set; }
        List<IForeignTableColumn> Columns { get; set; }
        List<IForeignTableCheckConstraint> CheckConstraints { get; set; }
        List<DatabaseObjectName> ParentTables { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }

    public interface IForeignTableColumn
    {
        string Name { get; set; }
        string DataTypeSchema { get; set; }
        string DataType { get; set; }
        bool IsArray { get; set; }
        string CollationSchema { get; set; }
        string Collation { get; set; }
        bool NotNull { get; set; }
        string Default { get; set; }
        List<string> Options { get; set; }
        string Comment { get; set; }
    }

    public interface IForeignTableCheckConstraint
    {
        string Name { get; set; }
        string Definition { get; set; }
    }
}
