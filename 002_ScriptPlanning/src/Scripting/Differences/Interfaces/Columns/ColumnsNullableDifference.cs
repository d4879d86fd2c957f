using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get a new nullability, and those columns.</summary>
    public class ColumnsNullableDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public List<ColumnNullableDifference> ColumnsToAlter { get; set; }
    }
}
