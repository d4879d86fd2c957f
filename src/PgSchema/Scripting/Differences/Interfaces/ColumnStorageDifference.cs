/*
 * Pairs a column name with a StorageType, and ColumnsStorageDifference gathers these per table.
 */
namespace Scripting.Differences.Interfaces
{
    /// <summary>One column's new storage.</summary>
    public class ColumnStorageDifference
    {
        public string Name { get; set; }
        public StorageType Storage { get; set; }
    }
}
