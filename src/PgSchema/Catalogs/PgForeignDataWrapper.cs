/*
 * One foreign-data wrapper with owner, handler, validator and access list as text; FdwOptions
 * holds its options as strings.
 */
namespace Catalogs
{
    public class PgForeignDataWrapper
    {
        public Oid Oid { get; set; }
        public string FdwName { get; set; }
        public string FdwOwner { get; set; }
        public string FdwHandler { get; set; }
        public string FdwValidator { get; set; }
        public string FdwAcl { get; set; }
        public string[] FdwOptions { get; set; }
    }
}
