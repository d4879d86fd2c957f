namespace Scripting.Differences.Interfaces
{
    /// <summary>Whether a table's row level security is to be forced on its owner too.</summary>
    public class RowLevelSecurityForcedDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public bool RowLevelSecurityForced { get; set; }
    }
}
