/*
 * One logical replication subscription; SubPublications lists the publication names it follows on
 * the server that SubConnInfo reaches.
 */
namespace Catalogs
{
    public class PgSubscription
    {
        public Oid Oid { get; set; }
        public string SubDb { get; set; }
        public string SubName { get; set; }
        public string SubOwner { get; set; }
        public bool SubEnabled { get; set; }
        public string SubSyncCommit { get; set; }
        public string SubConnInfo { get; set; }
        public string SubSlotName { get; set; }
        public string[] SubPublications { get; set; }
    }
}
