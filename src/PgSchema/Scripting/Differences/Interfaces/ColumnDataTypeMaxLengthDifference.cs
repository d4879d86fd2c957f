namespace Scripting.Differences.Interfaces
{
    /// <summary>One column's data type with its new maximum length (varchar(n), char(n), bit(n), varbit(n)).</summary>
    public class ColumnDataTypeMaxLengthDifference
    {
        public string Name { get; set; }
        public string DataType { get; set; }
        public string DataTypeSchema { get; set; }
        /// <summary>
        /// For a change to varchar(255), NewMaxLength is 255.
        /// </summary>
        public long NewMaxLength { get; set; }
    }
}
