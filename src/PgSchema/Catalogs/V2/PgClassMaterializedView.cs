/*
 * One materialized view with names for namespace, owner and tablespace; RelIsPopulated is false
 * while it was created WITH NO DATA and not yet refreshed.
 */
namespace Catalogs.V2
{
    public class PgClassMaterializedView
    {
        public Oid Oid { get; set; }
        public string RelName { get; set; }
        public string RelNamespace { get; set; }
        public string RelOwner { get; set; }
        public string RelTablespace { get; set; }
        public bool RelIsPopulated { get; set; }
        public string Comment { get; set; }
        public string ViewDefinition { get; set; }
    }
}
