using System.Collections.Generic;
using DatabaseObjects;

namespace Scripting.Differences.Interfaces
{
    /// <summary>The parent tables that a table is to inherit from as well.</summary>
    public class AddParentsDifference : TableDifference
    {
        /// <summary>
        /// Starts empty, so entries can be added without assigning a list first.
        /// </summary>
        public List<DatabaseObjectName> ParentsToAdd { get; set; } = new List<DatabaseObjectName>();
    }
}
