/*
 * Builds one ALTER TABLE statement that changes each listed column to the data type of its
 * ColumnToAlter. Each column is an ALTER_COLUMN_DATATYPE clause that carries the collation where
 * one is set and a USING cast to the new type.
 */
using System.Linq;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ALTER COLUMN ... TYPE datatype [COLLATE ...] USING column::datatype, one clause a column.</summary>
    public class AlterColumnDatatypeStatement : Statement<ColumnsDataTypeDifference>
    {
        public override Node Build(ColumnsDataTypeDifference difference)
        {
            return AlterColumnParts.AlterTable(difference,
                difference.ColumnsToAlterDataType.Select(c => AlterColumnParts.AlterColumn(c.Name)
                    .Concat(AlterColumnParts.Type(c.Name, AlterColumnParts.DataType(c.ColumnToAlter),
                        c.ColumnToAlter.CollationSchema, c.ColumnToAlter.Collation))),
                NonTerminalType.ALTER_COLUMN_DATATYPE);
        }
    }
}
