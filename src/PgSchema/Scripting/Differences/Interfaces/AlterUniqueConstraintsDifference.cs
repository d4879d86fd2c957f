using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The unique constraints of the table Name in SchemaName to drop and then add again as they are in the source.</summary>
    public class AlterUniqueConstraintsDifference : TableDifference
    {
        /// <summary>
        /// The drop and add lists are set separately and start null.
        /// </summary>
        public List<IUniqueConstraint> ConstraintsToDrop { get; set; }
        public List<IUniqueConstraint> ConstraintsToAdd { get; set; }
    }
}
