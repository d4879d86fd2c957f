using System.Linq;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ALTER COLUMN ... SET STORAGE PLAIN | EXTERNAL | EXTENDED | MAIN, one clause a column.</summary>
    public class AlterColumnStorageStatement : Statement<ColumnsStorageDifference>
    {
        public override Node Build(ColumnsStorageDifference difference)
        {
            // The name of the Storage value, upper-cased, becomes the keyword, e.g. Extended
            // becomes EXTENDED.
            return AlterColumnParts.AlterTable(difference,
                difference.ColumnsToAlter.Select(c => AlterColumnParts.AlterColumn(c.Name)
                    .Concat(new Node[] { KeyWords.SET, "STORAGE", c.Storage.ToString().ToUpperInvariant() })),
                NonTerminalType.ALTER_COLUMN_STORAGE);
        }
    }
}
