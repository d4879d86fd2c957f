namespace Scripting.Differences.Interfaces
{
    /// <summary>The comment that an object is to get; null or empty to remove it.</summary>
    public class CommentDifference
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// The kind keyword decides which object Name and SchemaName refer to.
        /// </summary>
        public KeyWords ObjectType { get; set; }
    }
}
