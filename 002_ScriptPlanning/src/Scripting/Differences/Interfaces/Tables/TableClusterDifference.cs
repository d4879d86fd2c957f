namespace Scripting.Differences.Interfaces
{
    /// <summary>The index that a table is to be clustered on; null or empty for none.</summary>
    public class TableClusterDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string ClusteredOn { get; set; }
    }
}
