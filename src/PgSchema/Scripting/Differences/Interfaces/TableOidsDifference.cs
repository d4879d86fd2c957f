namespace Scripting.Differences.Interfaces
{
    /// <summary>Whether a table is to have OIDs (PostgreSQL 12 and later have none).</summary>
    public class TableOidsDifference : TableDifference
    {
        /// <summary>
        /// Defaults to false, which matches tables on PostgreSQL 12 and later.
        /// </summary>
        public bool WithOids { get; set; }
    }
}
