using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name CLUSTER ON index, or SET WITHOUT CLUSTER where no index is given.</summary>
    public class AlterTableClusterStatement : Statement<TableClusterDifference>
    {
        public override Node Build(TableClusterDifference difference)
        {
            var clusterOn = string.IsNullOrEmpty(difference.ClusteredOn)
                ? new Node(NonTerminalType.TABLE_CLUSTER_ON, KeyWords.SET, "WITHOUT", "CLUSTER")
                : new Node(NonTerminalType.TABLE_CLUSTER_ON, "CLUSTER", KeyWords.ON, Nodes.Name(difference.ClusteredOn));

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.ALTER, KeyWords.TABLE,
                new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                clusterOn,
                Nodes.Terminator());
        }
    }
}
