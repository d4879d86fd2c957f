using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ADD CONSTRAINT ... UNIQUE (...), one ADD a unique constraint.</summary>
    public class AddUniqueConstraintsStatement : Statement<AddUniqueConstraintsDifference>
    {
        /// <summary>
        /// Uses the same builder as the alter statements, which drop first; here the drop list is
        /// null, so the statement only adds.
        /// </summary>
        public override Node Build(AddUniqueConstraintsDifference difference)
        {
            return ConstraintNodes.DropAndAdd(difference, null, difference.ConstraintsToAdd);
        }
    }
}
