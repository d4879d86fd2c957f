using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT old, ADD CONSTRAINT new PRIMARY KEY (...): the primary key dropped, then added again as it is in the source.</summary>
    public class AlterPkConstraintStatement : Statement<AlterPrimaryKeyConstraintsDifference>
    {
        public override Node Build(AlterPrimaryKeyConstraintsDifference difference)
        {
            // A table has at most one primary key, so the old one is dropped before the new one is
            // added.
            return ConstraintNodes.DropAndAdd(difference, new[] { difference.OldConstraint }, new[] { difference.NewConstraint });
        }
    }
}
