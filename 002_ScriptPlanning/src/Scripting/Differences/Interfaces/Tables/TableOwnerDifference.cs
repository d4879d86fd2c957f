namespace Scripting.Differences.Interfaces
{
    /// <summary>The owner that a table is to get.</summary>
    public class TableOwnerDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Owner { get; set; }
    }
}
