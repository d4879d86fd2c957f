using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ADD CONSTRAINT ... UNIQUE (...), one ADD a unique constraint.</summary>
    public class AddUniqueConstraintsStatement : Statement<AddUniqueConstraintsDifference>
    {
        public override Node Build(AddUniqueConstraintsDifference difference)
        {
            var actions = (difference.ConstraintsToAdd ?? new List<IUniqueConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Add);

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
