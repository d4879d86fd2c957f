using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The check constraints to add to the table Name in SchemaName.</summary>
    public class AddCheckConstraintsDifference : TableDifference
    {
        /// <summary>
        /// Not initialised here, so it stays null until a caller sets it.
        /// </summary>
        public List<ICheckConstraint> ConstraintsToAdd { get; set; }
    }
}
