/*
 * One operator class, every reference held as an oid: its access method, namespace, owner, family,
 * and input and key types.
 */
namespace Catalogs
{
    public class PgOpClass
    {
        public Oid Oid { get; set; }
        public Oid OpcMethod { get; set; }
        public string OpcName { get; set; }
        public Oid OpcNamespace { get; set; }
        public Oid OpcOwner { get; set; }
        public Oid OpcFamily { get; set; }
        public Oid OpcInType { get; set; }
        public bool OpcDefault { get; set; }
        public Oid OpcKeyType { get; set; }
    }
}
