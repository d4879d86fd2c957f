using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... DROP CONSTRAINT ..., one DROP a foreign key constraint.</summary>
    public class DropForeignKeyConstraintStatement : Statement<DropForeignKeyConstraintsDifference>
    {
        public override Node Build(DropForeignKeyConstraintsDifference difference)
        {
            var actions = (difference.ConstraintsToDrop ?? new List<IForeignKeyConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Drop);

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
