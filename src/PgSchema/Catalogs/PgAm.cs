/*
 * One access method row, keyed by Oid in PgCatalog.PgAccessMethods; AmType holds a one-character
 * code.
 */
namespace Catalogs
{
    public class PgAm
    {
        public Oid Oid { get; set; }
        public string AmName { get; set; }
        public string AmHandler { get; set; }
        public char AmType { get; set; }
        public string NspName { get; set; }
    }
}
