using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The primary key constraint to add to the table Name in SchemaName.</summary>
    public class AddPrimaryKeyConstraintsDifference : TableDifference
    {
        /// <summary>
        /// No initialiser, so the list is null until assigned.
        /// </summary>
        public List<IPrimaryKeyConstraint> ConstraintsToAdd { get; set; }
    }
}
