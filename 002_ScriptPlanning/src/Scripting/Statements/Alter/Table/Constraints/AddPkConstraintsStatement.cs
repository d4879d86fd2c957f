using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ADD CONSTRAINT ... PRIMARY KEY (...).</summary>
    public class AddPkConstraintsStatement : Statement<AddPrimaryKeyConstraintsDifference>
    {
        public override Node Build(AddPrimaryKeyConstraintsDifference difference)
        {
            var actions = (difference.ConstraintsToAdd ?? new List<IPrimaryKeyConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Add);

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
