namespace Scripting.Differences.Interfaces
{
    /// <summary>Whether a table is to have OIDs (PostgreSQL 12 and later have none).</summary>
    public class TableOidsDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public bool WithOids { get; set; }
    }
}
