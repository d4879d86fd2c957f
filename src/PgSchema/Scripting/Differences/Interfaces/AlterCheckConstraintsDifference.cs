using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The check constraints of the table Name in SchemaName to drop and then add again as they are in the source.</summary>
    public class AlterCheckConstraintsDifference : TableDifference
    {
        /// <summary>
        /// Both lists have no initialiser and stay null until set.
        /// </summary>
        public List<ICheckConstraint> ConstraintsToDrop { get; set; }
        public List<ICheckConstraint> ConstraintsToAdd { get; set; }
    }
}
