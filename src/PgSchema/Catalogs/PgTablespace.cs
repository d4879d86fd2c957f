/*
 * One tablespace with its owner as oid and name, access list, options array, location path and
 * comment.
 */
namespace Catalogs
{
    public class PgTablespace
    {
        public Oid Oid { get; set; }
        public string SpcName { get; set; }
        public string Owner { get; set; }
        public Oid SpcOwner { get; set; }
        public string SpcAcl { get; set; }
        public string[] SpcOptions { get; set; }
        public string SpcLocation { get; set; }
        public string Comment { get; set; }
    }
}
