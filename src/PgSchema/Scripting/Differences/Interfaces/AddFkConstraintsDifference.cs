using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The foreign key constraints to add to the table Name in SchemaName.</summary>
    public class AddFkConstraintsDifference : TableDifference
    {
        /// <summary>
        /// Starts null, unlike ParentsToAdd in AddParentsDifference.
        /// </summary>
        public List<IForeignKeyConstraint> ConstraintsToAdd { get; set; }
    }
}
