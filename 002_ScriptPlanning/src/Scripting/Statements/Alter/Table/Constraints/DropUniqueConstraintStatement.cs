using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., one DROP a unique constraint.</summary>
    public class DropUniqueConstraintStatement : Statement<DropUniqueConstraintsDifference>
    {
        public override Node Build(DropUniqueConstraintsDifference difference)
        {
            var actions = (difference.ConstraintsToDrop ?? new List<IUniqueConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Drop);

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
