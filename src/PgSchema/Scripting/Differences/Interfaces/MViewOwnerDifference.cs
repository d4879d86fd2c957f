namespace Scripting.Differences.Interfaces
{
    /// <summary>A materialized view whose owner changes to NewOwner.</summary>
    public class MViewOwnerDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        /// <summary>
        /// Holds a role name only; Name and SchemaName identify the view.
        /// </summary>
        public string NewOwner { get; set; }
    }
}
