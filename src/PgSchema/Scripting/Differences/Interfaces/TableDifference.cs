namespace Scripting.Differences.Interfaces
{
    /// <summary>The table that a difference is about: the table Name in SchemaName.</summary>
    public abstract class TableDifference
    {
        /// <summary>
        /// Neither name is defaulted; both stay null until set.
        /// </summary>
        public string Name { get; set; }
        public string SchemaName { get; set; }
    }
}
