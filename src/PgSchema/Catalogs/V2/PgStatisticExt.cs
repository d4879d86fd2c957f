/*
 * Data holder for one extended statistics object: table name and schema, its own name, schema and
 * owner, keys as short integers and kinds as characters.
 */
namespace Catalogs.V2
{
    public class PgStatisticExt
    {
        public string RelName { get; set; }
        public string RelNamespace { get; set; }
        public string StxName { get; set; }
        public Oid StxRelId { get; set; }
        public string StxNamespace { get; set; }
        public string StxOwner { get; set; }
        public short[] StxKeys { get; set; }
        public char[] StxKind { get; set; }
    }
}
