namespace Scripting.Differences.Interfaces
{
    /// <summary>The tablespace that a table is to move to.</summary>
    public class TableTablespaceDifference : TableDifference
    {
        /// <summary>
        /// Moving a table rewrites its data files, so it grows with table size.
        /// </summary>
        public string Tablespace { get; set; }
    }
}
