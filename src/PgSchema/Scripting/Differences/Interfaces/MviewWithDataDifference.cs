namespace Scripting.Differences.Interfaces
{
    /// <summary>A materialized view to refresh, populated where NewWithDataValue is true and emptied where it is false.</summary>
    public class MviewWithDataDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        /// <summary>
        /// Defaults to false, so an instance left unset means a refresh without data.
        /// </summary>
        public bool NewWithDataValue { get; set; }
    }
}
