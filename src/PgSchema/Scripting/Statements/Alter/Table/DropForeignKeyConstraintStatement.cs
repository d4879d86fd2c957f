using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., one DROP a foreign key constraint.</summary>
    public class DropForeignKeyConstraintStatement : Statement<DropForeignKeyConstraintsDifference>
    {
        public override Node Build(DropForeignKeyConstraintsDifference difference)
        {
            // With no list to add, only DROP clauses are written.
            return ConstraintNodes.DropAndAdd(difference, difference.ConstraintsToDrop, null);
        }
    }
}
