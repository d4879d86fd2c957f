/*
 * Builds the statement that adds primary key constraints by giving ConstraintNodes.DropAndAdd the
 * difference, null for constraints to drop, and the constraints to add.
 */
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ADD CONSTRAINT ... PRIMARY KEY (...).</summary>
    public class AddPkConstraintsStatement : Statement<AddPrimaryKeyConstraintsDifference>
    {
        public override Node Build(AddPrimaryKeyConstraintsDifference difference)
        {
            return ConstraintNodes.DropAndAdd(difference, null, difference.ConstraintsToAdd);
        }
    }
}
