/*
 * One publication; the four operation flags say which row changes it publishes, and PubAllTables
 * marks one covering every table rather than listed relations.
 */
namespace Catalogs
{
    public class PgPublication
    {
        public Oid Oid { get; set; }
        public string PubName { get; set; }
        public string PubOwner { get; set; }
        public bool PubAllTables { get; set; }
        public bool PubInsert { get; set; }
        public bool PubUpdate { get; set; }
        public bool PubDelete { get; set; }
        public bool PubTruncate { get; set; }
    }
}
