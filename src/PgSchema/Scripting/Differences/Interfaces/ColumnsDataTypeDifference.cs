using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get a new data type, and those columns.</summary>
    public class ColumnsDataTypeDifference : TableDifference
    {
        /// <summary>
        /// One entry per column of this table; null until set.
        /// </summary>
        public List<ColumnDataTypeDifference> ColumnsToAlterDataType { get; set; }
    }
}
