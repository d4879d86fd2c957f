using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., ADD CONSTRAINT ... FOREIGN KEY (...) REFERENCES ...: the foreign keys dropped, then added again as they are in the source.</summary>
    public class AlterFkDeleteActionStatement : Statement<AlterDeleteActionDifference>
    {
        public override Node Build(AlterDeleteActionDifference difference)
        {
            var actions = (difference.ConstraintsToDrop ?? new List<IForeignKeyConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Drop)
                .Concat((difference.ConstraintsToAdd ?? new List<IForeignKeyConstraint>())
                    .Where(c => c != null)
                    .Select(ConstraintNodes.Add));

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
