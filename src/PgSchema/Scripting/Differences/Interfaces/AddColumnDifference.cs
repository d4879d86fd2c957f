using DatabaseObjects;
using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table that gets new columns, and those columns.</summary>
    public class AddColumnDifference : TableDifference
    {
        /// <summary>
        /// No initialiser: null unless whoever builds this difference sets it.
        /// </summary>
        public List<IColumn> ColumnsToAdd { get; set; }
    }
}
