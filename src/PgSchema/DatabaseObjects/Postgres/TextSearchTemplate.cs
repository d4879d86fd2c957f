/*
 * Settable model of a text search template with its init and lexize function names.
 */
namespace DatabaseObjects.Postgres
{
    public class TextSearchTemplate : ITextSearchTemplate
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public DatabaseObjectName InitFunction { get; set; }
        public DatabaseObjectName LexizeFunction { get; set; }
    }
}
