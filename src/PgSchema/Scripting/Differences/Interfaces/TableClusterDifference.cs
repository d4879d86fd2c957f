namespace Scripting.Differences.Interfaces
{
    /// <summary>The index that a table is to be clustered on; null or empty for none.</summary>
    public class TableClusterDifference : TableDifference
    {
        /// <summary>
        /// Holds an index name only; the index must belong to this table.
        /// </summary>
        public string ClusteredOn { get; set; }
    }
}
