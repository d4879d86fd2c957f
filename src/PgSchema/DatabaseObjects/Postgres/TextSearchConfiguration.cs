/*
 * Settable model of a text search configuration, naming its owner and the parser it uses.
 */
namespace DatabaseObjects.Postgres
{
    public class TextSearchConfiguration : ITextSearchConfiguration
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public DatabaseObjectName Parser { get; set; }
    }
}
