using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The unique constraints to drop from the table Name in SchemaName.</summary>
    public class DropUniqueConstraintsDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public List<IUniqueConstraint> ConstraintsToDrop { get; set; }
    }
}
