using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., ADD CONSTRAINT ... FOREIGN KEY (...) REFERENCES ...: the foreign keys dropped, then added again as they are in the source.</summary>
    public class AlterFkDeleteActionStatement : Statement<AlterDeleteActionDifference>
    {
        public override Node Build(AlterDeleteActionDifference difference)
        {
            // The drop list comes first so that a foreign key re-added under the same name does
            // not clash with the old one.
            return ConstraintNodes.DropAndAdd(difference, difference.ConstraintsToDrop, difference.ConstraintsToAdd);
        }
    }
}
