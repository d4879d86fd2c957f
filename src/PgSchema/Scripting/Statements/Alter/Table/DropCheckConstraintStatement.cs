/*
 * Drops check constraints of one table in a single ALTER TABLE statement, with one DROP CONSTRAINT
 * clause each.
 */
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., one DROP a check constraint.</summary>
    public class DropCheckConstraintStatement : Statement<DropCheckConstraintsDifference>
    {
        public override Node Build(DropCheckConstraintsDifference difference)
        {
            // Null stands for the constraints to add, which DropAndAdd reads as none.
            return ConstraintNodes.DropAndAdd(difference, difference.ConstraintsToDrop, null);
        }
    }
}
