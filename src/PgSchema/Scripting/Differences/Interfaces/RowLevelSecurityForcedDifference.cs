namespace Scripting.Differences.Interfaces
{
    /// <summary>Whether a table's row level security is to be forced on its owner too.</summary>
    public class RowLevelSecurityForcedDifference : TableDifference
    {
        /// <summary>
        /// False means NO FORCE, which lets the table owner bypass the policies.
        /// </summary>
        public bool RowLevelSecurityForced { get; set; }
    }
}
