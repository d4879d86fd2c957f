/*
 * One operator family; unlike PgOpClass, method, namespace and owner are names here, not oids.
 */
namespace Catalogs
{
    public class PgOpFamily
    {
        public Oid Oid { get; set; }
        public string OpfMethod { get; set; }
        public string OpfName { get; set; }
        public string OpfNamespace { get; set; }
        public string OpfOwner { get; set; }
    }
}
