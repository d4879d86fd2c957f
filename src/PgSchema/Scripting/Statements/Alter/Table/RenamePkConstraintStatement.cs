/*
 * Renames a table's primary key constraint with ALTER TABLE ... RENAME CONSTRAINT old TO new,
 * passing both names through Nodes.Name.
 */
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... RENAME CONSTRAINT old TO new: the primary key given the source's name.</summary>
    public class RenamePkConstraintStatement : Statement<RenamePrimaryKeyConstraintsDifference>
    {
        public override Node Build(RenamePrimaryKeyConstraintsDifference difference)
        {
            var rename = new Node(NonTerminalType.RENAME,
                KeyWords.RENAME,
                KeyWords.CONSTRAINT,
                Nodes.Name(difference.OldConstraintName),
                KeyWords.TO,
                Nodes.Name(difference.NewConstraintName));

            // ConstraintNodes.AlterTable joins actions with commas; with this single RENAME action
            // no comma is written, and the result is wrapped in ALTER and STATEMENT nodes.
            return ConstraintNodes.AlterTable(difference, new[] { rename });
        }
    }
}
