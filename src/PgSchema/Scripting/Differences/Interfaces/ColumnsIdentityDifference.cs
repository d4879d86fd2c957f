using DatabaseObjects;
using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns get a new identity (or lose it), and those columns as they are to be.</summary>
    public class ColumnsIdentityDifference : TableDifference
    {
        /// <summary>
        /// Holds the target definitions only; the current identity is not kept here.
        /// </summary>
        public List<IColumn> ColumnsToAlter { get; set; }
    }
}
