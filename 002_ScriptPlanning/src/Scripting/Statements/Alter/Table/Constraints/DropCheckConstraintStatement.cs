using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., one DROP a check constraint.</summary>
    public class DropCheckConstraintStatement : Statement<DropCheckConstraintsDifference>
    {
        public override Node Build(DropCheckConstraintsDifference difference)
        {
            var actions = (difference.ConstraintsToDrop ?? new List<ICheckConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Drop);

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
