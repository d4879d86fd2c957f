namespace Scripting.Differences.Interfaces
{
    /// <summary>One column's new comment: Name is the column's, TableName and SchemaName its table's; a null or empty Comment removes it.</summary>
    public class ColumnCommentDifference
    {
        /// <summary>
        /// Carries its own table and schema, since it is not a TableDifference.
        /// </summary>
        public string Name { get; set; }
        public string TableName { get; set; }
        public string SchemaName { get; set; }
        public string Comment { get; set; }
    }
}
