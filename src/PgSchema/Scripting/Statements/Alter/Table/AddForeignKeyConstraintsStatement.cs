using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ADD CONSTRAINT ... FOREIGN KEY (...) REFERENCES ..., one ADD a foreign key constraint.</summary>
    public class AddForeignKeyConstraintsStatement : Statement<AddFkConstraintsDifference>
    {
        /// <summary>
        /// Uses the same builder as the alter statements, which drop first; here the drop list is
        /// null, so the statement only adds.
        /// </summary>
        public override Node Build(AddFkConstraintsDifference difference)
        {
            return ConstraintNodes.DropAndAdd(difference, null, difference.ConstraintsToAdd);
        }
    }
}
