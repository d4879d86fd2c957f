/*
 * Builds ALTER MATERIALIZED VIEW schema.name SET TABLESPACE from a tablespace difference, taking
 * the tablespace words from the same helper that ALTER TABLE uses.
 */
using System.Linq;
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
            // The SET TABLESPACE words sit in their own TABLESPACE node, after the head and before
            // the terminator.
            return new Node(NonTerminalType.STATEMENT, MaterializedViewParts.Head(KeyWords.ALTER, difference.SchemaName, difference.Name)
                .Concat(new[] { new Node(NonTerminalType.TABLESPACE, AlterParts.SetTablespace(difference.NewTablespace)), Nodes.Terminator() }));
        }
    }
}
