/*
 * Settable model of a text search dictionary: its owner, the template it is based on and its
 * option string.
 */
namespace DatabaseObjects.Postgres
{
    public class TextSearchDictionary : ITextSearchDictionary
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public DatabaseObjectName Template { get; set; }
        public string Options { get; set; }
    }
}
