using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ADD CONSTRAINT ... CHECK (...), one ADD a check constraint.</summary>
    public class AddCheckConstraintsStatement : Statement<AddCheckConstraintsDifference>
    {
        public override Node Build(AddCheckConstraintsDifference difference)
        {
            var actions = (difference.ConstraintsToAdd ?? new List<ICheckConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Add);

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
