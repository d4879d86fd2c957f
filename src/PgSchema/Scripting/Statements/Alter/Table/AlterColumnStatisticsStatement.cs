/*
 * Builds one ALTER TABLE statement that sets the statistics target of the listed columns, each
 * column getting its own ALTER COLUMN clause.
 */
using System.Linq;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ALTER COLUMN ... SET STATISTICS n, one clause a column.</summary>
    public class AlterColumnStatisticsStatement : Statement<ColumnsStatisticsDifference>
    {
        public override Node Build(ColumnsStatisticsDifference difference)
        {
            // Each target is written with ToString, so a value of 500 gives ALTER COLUMN name SET
            // STATISTICS 500.
            return AlterColumnParts.AlterTable(difference,
                difference.ColumnsToAlter.Select(c => AlterColumnParts.AlterColumn(c.Name)
                    .Concat(new Node[] { KeyWords.SET, "STATISTICS", c.Statistics.ToString() })),
                NonTerminalType.ALTER_COLUMN_STATISTICS);
        }
    }
}
