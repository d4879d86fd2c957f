using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER MATERIALIZED VIEW name SET TABLESPACE new_tablespace; pg_default where no tablespace is given.</summary>
    public class AlterMaterializedViewTablespaceStatement : Statement<MViewTablespaceDifference>
    {
        public override Node Build(MViewTablespaceDifference difference)
        {
            var tablespace = string.IsNullOrEmpty(difference.NewTablespace) ? "pg_default" : difference.NewTablespace;

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.ALTER,
                KeyWords.MATERIALIZED,
                KeyWords.VIEW,
                new Node(NonTerminalType.MATERIALIZED_VIEW_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                new Node(NonTerminalType.TABLESPACE, KeyWords.SET, KeyWords.TABLESPACE, Nodes.Name(tablespace)),
                Nodes.Terminator());
        }
    }
}
