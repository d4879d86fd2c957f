/*
 * One role membership given by names with its admin flag; PgCatalog keeps these in a plain list,
 * not keyed.
 */
namespace Catalogs
{
    public class PgAuthMember
    {
        public Oid RoleId { get; set; }
        public string Role { get; set; }
        public string Member { get; set; }
        public string Grantor { get; set; }
        public bool Admin_Option { get; set; }
    }
}
