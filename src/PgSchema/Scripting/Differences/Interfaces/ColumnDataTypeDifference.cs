using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>One column to take the data type (with its modifiers and collation) of the column ColumnToAlter.</summary>
    public class ColumnDataTypeDifference
    {
        /// <summary>
        /// Has no table of its own; ColumnsDataTypeDifference supplies it.
        /// </summary>
        public string Name { get; set; }
        public IColumn ColumnToAlter { get; set; }
    }
}
