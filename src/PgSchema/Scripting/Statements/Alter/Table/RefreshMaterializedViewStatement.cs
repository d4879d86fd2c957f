using System.Linq;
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
            // WITH NO DATA appears only when the new value is false; a true value writes no
            // option.
            return new Node(NonTerminalType.STATEMENT, MaterializedViewParts.Head("REFRESH", difference.SchemaName, difference.Name)
                .Concat(new[] { difference.NewWithDataValue ? null : new Node(NonTerminalType.OPTION, KeyWords.WITH, "NO", "DATA"), Nodes.Terminator() }));
        }
    }
}
