using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name FORCE or NO FORCE ROW LEVEL SECURITY.</summary>
    public class AlterTableRowLevelSecurityForced : Statement<RowLevelSecurityForcedDifference>
    {
        public override Node Build(RowLevelSecurityForcedDifference difference)
        {
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.ALTER, KeyWords.TABLE,
                new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                difference.RowLevelSecurityForced ? "FORCE" : "NO FORCE", "ROW", "LEVEL", "SECURITY",
                Nodes.Terminator());
        }
    }
}
