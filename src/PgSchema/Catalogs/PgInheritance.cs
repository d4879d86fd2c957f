/*
 * One parent link of the table whose oid is InhRelId, the parent given as oid and name.
 */
namespace Catalogs
{
    public class PgInheritance
    {
        public Oid InhRelId { get; set; }
        public Oid InhParent { get; set; }
        public string ParentName { get; set; }
        public string ParentSchemaName { get; set; }
        public int InhSeqNo { get; set; }
    }
}
