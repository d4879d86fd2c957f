using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get a new maximum length, and those columns.</summary>
    public class ColumnsDataTypeMaxLengthDifference : TableDifference
    {
        /// <summary>
        /// Each entry is one column of this table; starts null.
        /// </summary>
        public List<ColumnDataTypeMaxLengthDifference> ColumnsToAlterDataTypeMaxLength { get; set; }
    }
}
