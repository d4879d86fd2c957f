using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The parent tables that a table is to stop inheriting from.</summary>
    public class DropParentsDifference : TableDifference
    {
        /// <summary>
        /// Starts empty, never null, so callers can Add without a check.
        /// </summary>
        public List<DatabaseObjectName> ParentsToDrop { get; set; } = new List<DatabaseObjectName>();
    }
}
