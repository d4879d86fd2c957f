using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The foreign key constraints of the table Name in SchemaName to drop and then add again as they are in the source (actions, columns, references).</summary>
    public class AlterDeleteActionDifference : TableDifference
    {
        /// <summary>
        /// Despite the class name, whole constraints are dropped and re-added, not only their
        /// delete action.
        /// </summary>
        public List<IForeignKeyConstraint> ConstraintsToDrop { get; set; }
        public List<IForeignKeyConstraint> ConstraintsToAdd { get; set; }
    }
}
