using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT old, ADD CONSTRAINT new PRIMARY KEY (...): the primary key dropped, then added again as it is in the source.</summary>
    public class AlterPkConstraintStatement : Statement<AlterPrimaryKeyConstraintsDifference>
    {
        public override Node Build(AlterPrimaryKeyConstraintsDifference difference)
        {
            var actions = new List<Node>();
            if (difference.OldConstraint != null)
            {
                actions.Add(ConstraintNodes.Drop(difference.OldConstraint));
            }
            if (difference.NewConstraint != null)
            {
                actions.Add(ConstraintNodes.Add(difference.NewConstraint));
            }

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
