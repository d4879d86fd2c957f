using DatabaseObjects;
using System.Collections.Generic;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The table whose columns become serial or stop being serial, and those columns as they are to be.</summary>
    public class ColumnsSerialDifference : TableDifference
    {
        /// <summary>
        /// Holds the target definitions only; the current serial state is not kept.
        /// </summary>
        public List<IColumn> ColumnsToAlter { get; set; }
    }
}
