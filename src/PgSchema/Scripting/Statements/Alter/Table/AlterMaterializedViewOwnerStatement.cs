/*
 * Builds ALTER MATERIALIZED VIEW schema.name OWNER TO role from an owner difference, using the
 * shared MATERIALIZED VIEW head and ending with the terminator.
 */
using System.Linq;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER MATERIALIZED VIEW name OWNER TO new_owner.</summary>
    public class AlterMaterializedViewOwnerStatement : Statement<MViewOwnerDifference>
    {
        public override Node Build(MViewOwnerDifference difference)
        {
            // The OBJECT_OWNER node holds the whole clause, terminator included, inside the
            // statement node.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.OBJECT_OWNER, MaterializedViewParts.Head(KeyWords.ALTER, difference.SchemaName, difference.Name)
                    .Concat(new Node[] { KeyWords.OWNER, KeyWords.TO, Nodes.Name(difference.NewOwner), Nodes.Terminator() })));
        }
    }
}
