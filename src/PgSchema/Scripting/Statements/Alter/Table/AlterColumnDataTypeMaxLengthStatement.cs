/*
 * Builds one ALTER TABLE statement that gives each listed column its data type with a new maximum
 * length. Each column is one ALTER_COLUMN_DATATYPE clause. DataType composes the type text, which
 * AlterColumnParts.Type uses both after TYPE and in the USING cast.
 */
using System.Linq;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ALTER COLUMN ... TYPE datatype(maxlength), one clause a column.</summary>
    public class AlterColumnDataTypeMaxLengthStatement : Statement<ColumnsDataTypeMaxLengthDifference>
    {
        public override Node Build(ColumnsDataTypeMaxLengthDifference difference)
        {
            return AlterColumnParts.AlterTable(difference,
                difference.ColumnsToAlterDataTypeMaxLength.Select(c => AlterColumnParts.AlterColumn(c.Name)
                    .Concat(AlterColumnParts.Type(c.Name, DataType(c), null, null))),
                NonTerminalType.ALTER_COLUMN_DATATYPE);
        }

        private static string DataType(ColumnDataTypeMaxLengthDifference column)
        {
            // A leading underscore marks an array type name. It is stripped here and given back as
            // [] after the length.
            var isArray = (column.DataType ?? string.Empty).StartsWith("_");
            var baseType = isArray ? column.DataType.Substring(1) : column.DataType;
            var name = string.IsNullOrEmpty(column.DataTypeSchema) || column.DataTypeSchema == "pg_catalog"
                ? Nodes.QuoteName(baseType)
                : Nodes.Name(column.DataTypeSchema, baseType).Value;
            // E.g. _varchar in pg_catalog with length 20 gives varchar(20)[]. Types in pg_catalog,
            // or with no schema, stay unqualified.
            return name + "(" + column.NewMaxLength + ")" + (isArray ? "[]" : string.Empty);
        }
    }
}
