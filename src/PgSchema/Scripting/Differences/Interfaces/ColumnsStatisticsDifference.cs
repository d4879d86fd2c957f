using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get a new statistics target, and those columns.</summary>
    public class ColumnsStatisticsDifference : TableDifference
    {
        /// <summary>
        /// One entry per column whose statistics target changes; null until set.
        /// </summary>
        public List<ColumnStatisticsDifference> ColumnsToAlter { get; set; }
    }
}
