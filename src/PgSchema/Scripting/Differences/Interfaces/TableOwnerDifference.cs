namespace Scripting.Differences.Interfaces
{
    /// <summary>The owner that a table is to get.</summary>
    public class TableOwnerDifference : TableDifference
    {
        /// <summary>
        /// A role name, null until set.
        /// </summary>
        public string Owner { get; set; }
    }
}
