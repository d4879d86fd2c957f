using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get new defaults, and those columns.</summary>
    public class ColumnsDefaultDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public List<ColumnDefaultDifference> ColumnsToAlterDefault { get; set; }
    }
}
