/*
 * One text search template; its two functions, Init and Lexize, each come as a name and a schema
 * name.
 */
namespace Catalogs
{
    public class PgTsTemplate
    {
        public Oid Oid { get; set; }
        public string TmplName { get; set; }
        public string TmplNamespace { get; set; }
        public string TmplInit { get; set; }
        public string TmplInitNspName { get; set; }
        public string TmplLexize { get; set; }
        public string TmplLexizeNspName { get; set; }
    }
}
