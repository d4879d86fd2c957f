/*
 * Data holder for one trigger: identifier, name, type as a short, enabled character, its table and
 * its function each with a schema, condition text, and old and new table names.
 */
namespace Catalogs.V2
{
    public class PgTrigger
    {
        public Oid Oid { get; set; }
        public string TgName { get; set; }
        public short TgType { get; set; }
        public char TgEnabled { get; set; }
        public string RelationName { get; set; }
        public string RelationNspName { get; set; }
        public string FunctionName { get; set; }
        public string FunctionNspName { get; set; }
        public string TgQual { get; set; }
        public string TgOldTable { get; set; }
        public string TgNewTable { get; set; }
    }
}
