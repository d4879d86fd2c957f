namespace Comparison.Comparers
{
    public class SnapshotOptions
    {
        /// <summary>
        /// Defaults to false; set it to true to leave table partitions out.
        /// </summary>
        public bool IgnoreTablePartitions { get; set; }
    }
}
