/*
 * One foreign server named by text: owner and wrapper are names, not oids, and SrvOptions carries
 * its options as a string array.
 */
namespace Catalogs
{
    public class PgForeignServer
    {
        public Oid Oid { get; set; }
        public string SrvName { get; set; }
        public string SrvOwner { get; set; }
        public string SrvFdw { get; set; }
        public string SrvType { get; set; }
        public string SrvVersion { get; set; }
        public string SrvAcl { get; set; }
        public string[] SrvOptions { get; set; }
    }
}
