/*
 * Settable model of a text search parser, holding the schema-qualified names of its five support
 * functions.
 */
namespace DatabaseObjects.Postgres
{
    public class TextSearchParser : ITextSearchParser
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        /// <summary>
        /// Each of these function names is null when the catalog names no function.
        /// </summary>
        public DatabaseObjectName StartFunction { get; set; }
        public DatabaseObjectName TokenFunction { get; set; }
        public DatabaseObjectName EndFunction { get; set; }
        public DatabaseObjectName LexTypesFunction { get; set; }
        public DatabaseObjectName HeadlineFunction { get; set; }
    }
}
