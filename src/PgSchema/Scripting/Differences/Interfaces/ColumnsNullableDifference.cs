using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get a new nullability, and those columns.</summary>
    public class ColumnsNullableDifference : TableDifference
    {
        /// <summary>
        /// One entry per column of this table whose nullability changes.
        /// </summary>
        public List<ColumnNullableDifference> ColumnsToAlter { get; set; }
    }
}
