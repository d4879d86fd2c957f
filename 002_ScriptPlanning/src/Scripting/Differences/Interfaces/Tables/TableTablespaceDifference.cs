namespace Scripting.Differences.Interfaces
{
    /// <summary>The tablespace that a table is to move to.</summary>
    public class TableTablespaceDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Tablespace { get; set; }
    }
}
