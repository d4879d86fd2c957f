/*
 * Contracts for an index and for the entries of its key and included column lists, with ColumnName
 * as the concrete entry. An entry is either a plain column or an expression, as IsExpression
 * marks, and it may name an operator class.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IIndex : INameable
    {
        bool IsUnique { get; set; }
        bool IsImmediate { get; set; }
        bool IsExclusion { get; set; }
        bool IsPrimary { get; set; }
        string AccessMethod { get; set; }
        string TableName { get; set; }
        string Comment { get; set; }
        uint Oid { get; set; }
        List<IColumnName> Columns { get; set; }
        string TableSpace { get; set; }
        string Predicate { get; set; }
        List<IColumnName> IncludedColumns { get; set; }
    }

    public interface IColumnName : INameable
    {
        bool IsExpression { get; set; }
        string Expression { get; set; }
        string OperatorClassName { get; set; }
    }

    /// <summary>
    /// Inherits Name and SchemaName from DatabaseObjectName, so each entry also satisfies
    /// INameable.
    /// </summary>
    public class ColumnName : DatabaseObjectName, IColumnName
    {
        public bool IsExpression { get; set; }
        public string Expression { get; set; }
        public string OperatorClassName { get; set; }
    }
}
