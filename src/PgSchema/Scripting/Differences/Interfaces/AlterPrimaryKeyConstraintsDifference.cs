using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The primary key of the table Name in SchemaName to drop (OldConstraint) and add again as it is in the source (NewConstraint).</summary>
    public class AlterPrimaryKeyConstraintsDifference : TableDifference
    {
        /// <summary>
        /// A single constraint each way, where the other Alter differences carry lists.
        /// </summary>
        public IPrimaryKeyConstraint OldConstraint { get; set; }
        public IPrimaryKeyConstraint NewConstraint { get; set; }
    }
}
