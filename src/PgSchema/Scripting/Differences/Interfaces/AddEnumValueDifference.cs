namespace Scripting.Differences.Interfaces
{
    /// <summary>An enum that gets the label EnumValueToAdd.</summary>
    public class AddEnumValueDifference
    {
        /// <summary>
        /// Name and SchemaName are the enum type's, not a table's.
        /// </summary>
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string EnumValueToAdd { get; set; }
    }
}
