/*
 * Data holder for one policy: its table and schema, command character, permissive flag, and the
 * qualifier and with-check expression texts.
 */
namespace Catalogs.V2
{
    public class PgPolicy
    {
        public Oid Oid { get; set; }
        public string PolName { get; set; }
        public string PolicyTable { get; set; }
        public string PolicyNamespace { get; set; }
        public char PolCmd { get; set; }
        public bool PolPermissive { get; set; }
        public string PolQual { get; set; }
        public string PolWithCheck { get; set; }
    }
}
