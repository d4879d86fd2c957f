using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The primary key constraint to add to the table Name in SchemaName.</summary>
    public class AddPrimaryKeyConstraintsDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public List<IPrimaryKeyConstraint> ConstraintsToAdd { get; set; }
    }
}
