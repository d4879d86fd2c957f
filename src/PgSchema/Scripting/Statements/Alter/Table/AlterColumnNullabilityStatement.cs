using System.Linq;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ALTER COLUMN ... DROP NOT NULL or SET NOT NULL, one clause a column.</summary>
    public class AlterColumnNullabilityStatement : Statement<ColumnsNullableDifference>
    {
        public override Node Build(ColumnsNullableDifference difference)
        {
            // Nullable true gives DROP NOT NULL; false gives SET NOT NULL.
            return AlterColumnParts.AlterTable(difference,
                difference.ColumnsToAlter.Select(c => AlterColumnParts.AlterColumn(c.Name).Concat(AlterColumnParts.NotNull(!c.Nullable))),
                NonTerminalType.ALTER_COLUMN_NULL);
        }
    }
}
