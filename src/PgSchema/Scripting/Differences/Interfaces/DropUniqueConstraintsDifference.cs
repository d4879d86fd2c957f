using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The unique constraints to drop from the table Name in SchemaName.</summary>
    public class DropUniqueConstraintsDifference : TableDifference
    {
        /// <summary>
        /// Null until set; there is no empty-list default here.
        /// </summary>
        public List<IUniqueConstraint> ConstraintsToDrop { get; set; }
    }
}
