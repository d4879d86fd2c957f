using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get a new maximum length, and those columns.</summary>
    public class ColumnsDataTypeMaxLengthDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public List<ColumnDataTypeMaxLengthDifference> ColumnsToAlterDataTypeMaxLength { get; set; }
    }
}
