using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., ADD CONSTRAINT ... UNIQUE (...): the unique constraints dropped, then added again as they are in the source.</summary>
    public class AlterUniqueConstraintStatement : Statement<AlterUniqueConstraintsDifference>
    {
        public override Node Build(AlterUniqueConstraintsDifference difference)
        {
            var actions = (difference.ConstraintsToDrop ?? new List<IUniqueConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Drop)
                .Concat((difference.ConstraintsToAdd ?? new List<IUniqueConstraint>())
                    .Where(c => c != null)
                    .Select(ConstraintNodes.Add));

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
