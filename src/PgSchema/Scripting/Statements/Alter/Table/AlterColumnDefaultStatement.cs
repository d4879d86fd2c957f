using System.Linq;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ALTER COLUMN ... SET DEFAULT expression (DROP DEFAULT where there is none), one clause a column.</summary>
    public class AlterColumnDefaultStatement : Statement<ColumnsDefaultDifference>
    {
        public override Node Build(ColumnsDefaultDifference difference)
        {
            // A null or empty Default gives DROP DEFAULT instead of SET DEFAULT.
            return AlterColumnParts.AlterTable(difference,
                difference.ColumnsToAlterDefault.Select(c => AlterColumnParts.AlterColumn(c.Name).Concat(AlterColumnParts.Default(c.Default))),
                NonTerminalType.ALTER_COLUMN_DEFAULT);
        }
    }
}
