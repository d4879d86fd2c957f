using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., ADD CONSTRAINT ... CHECK (...): the check constraints dropped, then added again as they are in the source.</summary>
    public class AlterCheckConstraintStatement : Statement<AlterCheckConstraintsDifference>
    {
        public override Node Build(AlterCheckConstraintsDifference difference)
        {
            // The drop list comes first so that a constraint re-added under the same name does not
            // clash with the old one.
            return ConstraintNodes.DropAndAdd(difference, difference.ConstraintsToDrop, difference.ConstraintsToAdd);
        }
    }
}
