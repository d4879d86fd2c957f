using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The unique constraints to add to the table Name in SchemaName.</summary>
    public class AddUniqueConstraintsDifference : TableDifference
    {
        /// <summary>
        /// Null until a caller assigns the list.
        /// </summary>
        public List<IUniqueConstraint> ConstraintsToAdd { get; set; }
    }
}
