namespace Scripting.Differences.Interfaces
{
    /// <summary>A materialized view that moves to NewTablespace.</summary>
    public class MViewTablespaceDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        /// <summary>
        /// Holds a tablespace name only; Name and SchemaName identify the view.
        /// </summary>
        public string NewTablespace { get; set; }
    }
}
