using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>REFRESH MATERIALIZED VIEW name, WITH NO DATA where the view is to be left unpopulated.</summary>
    public class RefreshMaterializedViewStatement : Statement<MviewWithDataDifference>
    {
        public override Node Build(MviewWithDataDifference difference)
        {
            return new Node(NonTerminalType.STATEMENT,
                "REFRESH",
                KeyWords.MATERIALIZED,
                KeyWords.VIEW,
                new Node(NonTerminalType.MATERIALIZED_VIEW_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                difference.NewWithDataValue ? null : new Node(NonTerminalType.OPTION, KeyWords.WITH, "NO", "DATA"),
                Nodes.Terminator());
        }
    }
}
