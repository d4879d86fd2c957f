/*
 * Drops a table's unique constraints in one ALTER TABLE statement, with one comma-separated DROP
 * CONSTRAINT clause each.
 */
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., one DROP a unique constraint.</summary>
    public class DropUniqueConstraintStatement : Statement<DropUniqueConstraintsDifference>
    {
        public override Node Build(DropUniqueConstraintsDifference difference)
        {
            // A null list to add leaves only DROP clauses, since DropAndAdd treats it as empty.
            return ConstraintNodes.DropAndAdd(difference, difference.ConstraintsToDrop, null);
        }
    }
}
