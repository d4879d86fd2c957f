using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name SET TABLESPACE tablespace; pg_default where none is given.</summary>
    public class AlterTableTablespaceStatement : Statement<TableTablespaceDifference>
    {
        public override Node Build(TableTablespaceDifference difference)
        {
            var tablespace = string.IsNullOrEmpty(difference.Tablespace) ? "pg_default" : difference.Tablespace;

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.ALTER, KeyWords.TABLE,
                new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                KeyWords.SET, KeyWords.TABLESPACE, Nodes.Name(tablespace),
                Nodes.Terminator());
        }
    }
}
