using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The check constraints to add to the table Name in SchemaName.</summary>
    public class AddCheckConstraintsDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public List<ICheckConstraint> ConstraintsToAdd { get; set; }
    }
}
