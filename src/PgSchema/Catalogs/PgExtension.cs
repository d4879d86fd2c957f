/*
 * One installed extension; ExtConfig and ExtCondition are parallel arrays, the condition at index
 * i applying to the table at index i.
 */
namespace Catalogs
{
    public class PgExtension
    {
        public Oid Oid { get; set; }
        public string ExtName { get; set; }
        public Oid ExtOwner { get; set; }
        public Oid ExtNamespace { get; set; }
        public string SchemaName { get; set; }
        public bool ExtRelocatable { get; set; }
        public string ExtVersion { get; set; }
        public Oid[] ExtConfig { get; set; }
        public string[] ExtCondition { get; set; }
    }
}
