/*
 * A type's name, namespace oid and array-type oid, keyed by oid.
 */
namespace Catalogs
{
    public class PgType
    {
        public Oid Oid { get; set; }
        public string TypName { get; set; }
        public Oid TypNamespace { get; set; }
        public Oid TypArray { get; set; }
    }
}
