using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name CLUSTER ON index, or SET WITHOUT CLUSTER where no index is given.</summary>
    public class AlterTableClusterStatement : AlterTableStatement<TableClusterDifference>
    {
        protected override IEnumerable<Node> Clauses(TableClusterDifference difference)
        {
            // A null or empty ClusteredOn gives SET WITHOUT CLUSTER.
            yield return string.IsNullOrEmpty(difference.ClusteredOn)
                ? new Node(NonTerminalType.TABLE_CLUSTER_ON, KeyWords.SET, "WITHOUT", "CLUSTER")
                : new Node(NonTerminalType.TABLE_CLUSTER_ON, "CLUSTER", KeyWords.ON, Nodes.Name(difference.ClusteredOn));
        }
    }
}
