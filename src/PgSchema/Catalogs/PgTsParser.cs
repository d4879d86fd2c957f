/*
 * One text search parser; each of its five functions is stored as a name with a separate
 * schema-name field, so rebuilding a call needs both halves of each pair.
 */
namespace Catalogs
{
    public class PgTsParser
    {
        public Oid Oid { get; set; }
        public string PrsName { get; set; }
        public string PrsNamespace { get; set; }
        public string PrsStart { get; set; }
        public string PrsStartNspName { get; set; }
        public string PrsToken { get; set; }
        public string PrsTokenNspName { get; set; }
        public string PrsEnd { get; set; }
        public string PrsEndNspName { get; set; }
        public string PrsLexType { get; set; }
        public string PrsLexTypeNspName { get; set; }
        public string PrsHeadline { get; set; }
        public string PrsHeadlineNspName { get; set; }
    }
}
