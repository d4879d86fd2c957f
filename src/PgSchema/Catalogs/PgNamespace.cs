/*
 * One schema with its owner as oid and as name, plus its access list and comment.
 */
namespace Catalogs
{
    public class PgNamespace
    {
        public Oid Oid { get; set; }
        public string NspName { get; set; }
        public Oid NspOwner { get; set; }
        public string Owner { get; set; }
        public string NspAcl { get; set; }
        public string Comment { get; set; }
    }
}
