/*
 * One enum value; the float EnumSortOrder orders labels within the type whose oid is EnumTypId.
 */
namespace Catalogs
{
    public class PgEnumLabel
    {
        public Oid Oid { get; set; }
        public Oid EnumTypId { get; set; }
        public float EnumSortOrder { get; set; }
        public string EnumLabel { get; set; }
    }
}
