using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The foreign key constraints to drop from the table Name in SchemaName.</summary>
    public class DropForeignKeyConstraintsDifference : TableDifference
    {
        /// <summary>
        /// Null until set; there is no empty-list default here.
        /// </summary>
        public List<IForeignKeyConstraint> ConstraintsToDrop { get; set; }
    }
}
