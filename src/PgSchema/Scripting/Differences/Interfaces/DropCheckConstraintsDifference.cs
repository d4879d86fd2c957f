using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The check constraints to drop from the table Name in SchemaName.</summary>
    public class DropCheckConstraintsDifference : TableDifference
    {
        /// <summary>
        /// Null until set, unlike DropParentsDifference, which starts with an empty list.
        /// </summary>
        public List<ICheckConstraint> ConstraintsToDrop { get; set; }
    }
}
