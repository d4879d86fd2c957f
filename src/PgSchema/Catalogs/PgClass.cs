/*
 * One relation row with namespace, owner and access method as oids, plus its population flag, view
 * text and comment.
 */
namespace Catalogs
{
    public class PgClass
    {
        public Oid Oid { get; set; }
        public string RelName { get; set; }
        public Oid RelNamespace { get; set; }
        public Oid RelOwner { get; set; }
        public Oid RelAm { get; set; }
        public bool RelIsPopulated { get; set; }
        public string ViewDefinition { get; set; }
        public string Comment { get; set; }
    }
}
