/*
 * A language name by oid; PgProc.ProLang holds such an oid.
 */
namespace Catalogs
{
    public class PgLang
    {
        public Oid Oid { get; set; }
        public string LanName { get; set; }
    }
}
