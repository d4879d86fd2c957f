namespace Scripting.Differences.Interfaces
{
    /// <summary>The primary key constraint of the table Name in SchemaName to rename from OldConstraintName to NewConstraintName.</summary>
    public class RenamePrimaryKeyConstraintsDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string OldConstraintName { get; set; }
        public string NewConstraintName { get; set; }
    }
}
