namespace Scripting.Differences.Interfaces
{
    /// <summary>Whether a table's row level security is to be enabled.</summary>
    public class RowLevelSecurityEnabledDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public bool RowLevelSecurityEnabled { get; set; }
    }
}
