/*
 * Data holder pairing an identifier with one role name.
 */
namespace Catalogs.V2
{
    public class PgPolicyRole
    {
        public Oid Oid { get; set; }
        public string RoleName { get; set; }
    }
}
