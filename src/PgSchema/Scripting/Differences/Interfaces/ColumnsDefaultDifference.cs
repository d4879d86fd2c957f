using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get new defaults, and those columns.</summary>
    public class ColumnsDefaultDifference : TableDifference
    {
        /// <summary>
        /// One entry per column of this table whose default changes.
        /// </summary>
        public List<ColumnDefaultDifference> ColumnsToAlterDefault { get; set; }
    }
}
