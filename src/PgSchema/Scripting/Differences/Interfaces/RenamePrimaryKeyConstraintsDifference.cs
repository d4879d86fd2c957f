namespace Scripting.Differences.Interfaces
{
    /// <summary>The primary key constraint of the table Name in SchemaName to rename from OldConstraintName to NewConstraintName.</summary>
    public class RenamePrimaryKeyConstraintsDifference : TableDifference
    {
        /// <summary>
        /// Both names are needed because a constraint rename names the old one.
        /// </summary>
        public string OldConstraintName { get; set; }
        public string NewConstraintName { get; set; }
    }
}
