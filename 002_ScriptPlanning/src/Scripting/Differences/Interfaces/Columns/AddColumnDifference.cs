using DatabaseObjects;
using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table that gets new columns, and those columns.</summary>
    public class AddColumnDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public List<IColumn> ColumnsToAdd { get; set; }
    }
}
