using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name ENABLE or DISABLE ROW LEVEL SECURITY.</summary>
    public class AlterTableRowLevelSecurityEnabled : Statement<RowLevelSecurityEnabledDifference>
    {
        public override Node Build(RowLevelSecurityEnabledDifference difference)
        {
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.ALTER, KeyWords.TABLE,
                new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                difference.RowLevelSecurityEnabled ? "ENABLE" : "DISABLE", "ROW", "LEVEL", "SECURITY",
                Nodes.Terminator());
        }
    }
}
