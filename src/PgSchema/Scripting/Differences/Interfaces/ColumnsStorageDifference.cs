using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get a new storage, and those columns.</summary>
    public class ColumnsStorageDifference : TableDifference
    {
        /// <summary>
        /// One entry per column whose storage changes; null until set.
        /// </summary>
        public List<ColumnStorageDifference> ColumnsToAlter { get; set; }
    }
}
