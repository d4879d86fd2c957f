namespace Scripting.Differences.Interfaces
{
    /// <summary>One column's new statistics target (-1 for the system default).</summary>
    public class ColumnStatisticsDifference
    {
        public string Name { get; set; }
        /// <summary>
        /// Unset, this is 0, not the -1 that means the system default.
        /// </summary>
        public long Statistics { get; set; }
    }
}
