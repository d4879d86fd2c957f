using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ADD CONSTRAINT ... CHECK (...), one ADD a check constraint.</summary>
    public class AddCheckConstraintsStatement : Statement<AddCheckConstraintsDifference>
    {
        /// <summary>
        /// Uses the same builder as the alter statements, which drop first; here the drop list is
        /// null, so the statement only adds.
        /// </summary>
        public override Node Build(AddCheckConstraintsDifference difference)
        {
            return ConstraintNodes.DropAndAdd(difference, null, difference.ConstraintsToAdd);
        }
    }
}
