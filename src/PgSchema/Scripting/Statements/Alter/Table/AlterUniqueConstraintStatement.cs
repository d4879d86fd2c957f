using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., ADD CONSTRAINT ... UNIQUE (...): the unique constraints dropped, then added again as they are in the source.</summary>
    public class AlterUniqueConstraintStatement : Statement<AlterUniqueConstraintsDifference>
    {
        /// <summary>
        /// The drops come first in the one ALTER TABLE, so a constraint can be added back under the
        /// name it is dropped with.
        /// </summary>
        public override Node Build(AlterUniqueConstraintsDifference difference)
        {
            return ConstraintNodes.DropAndAdd(difference, difference.ConstraintsToDrop, difference.ConstraintsToAdd);
        }
    }
}
