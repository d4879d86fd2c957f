using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name OWNER TO role.</summary>
    public class AlterTableOwnerStatement : Statement<TableOwnerDifference>
    {
        public override Node Build(TableOwnerDifference difference)
        {
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.ALTER, KeyWords.TABLE,
                new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                KeyWords.OWNER, KeyWords.TO, Nodes.Name(difference.Owner),
                Nodes.Terminator());
        }
    }
}
