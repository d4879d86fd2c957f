/*
 * One indexed column name and number, tied to its index by IndexOid.
 */
namespace Catalogs.V2
{
    public class PgClassIndexAttribute
    {
        public Oid IndexOid { get; set; }
        public string AttName { get; set; }
        public short AttNum { get; set; }
    }
}
