using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE ... ADD CONSTRAINT ... FOREIGN KEY (...) REFERENCES ..., one ADD a foreign key constraint.</summary>
    public class AddForeignKEyConstraintsStatement : Statement<AddFkConstraintsDifference>
    {
        public override Node Build(AddFkConstraintsDifference difference)
        {
            var actions = (difference.ConstraintsToAdd ?? new List<IForeignKeyConstraint>())
                .Where(c => c != null)
                .Select(ConstraintNodes.Add);

            return ConstraintNodes.AlterTable(difference.SchemaName, difference.Name, actions);
        }
    }
}
