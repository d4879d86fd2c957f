namespace Scripting.Differences.Interfaces
{
    /// <summary>One column's new default: the expression, or null to drop the default.</summary>
    public class ColumnDefaultDifference
    {
        public string Name { get; set; }
        /// <summary>
        /// Kept as given; nothing here parses or checks the expression.
        /// </summary>
        public string Default { get; set; }
    }
}
