namespace Scripting.Differences.Interfaces
{
    /// <summary>Whether a table's row level security is to be enabled.</summary>
    public class RowLevelSecurityEnabledDifference : TableDifference
    {
        /// <summary>
        /// Defaults to false, so an instance left unset disables row level security.
        /// </summary>
        public bool RowLevelSecurityEnabled { get; set; }
    }
}
