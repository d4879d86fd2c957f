/*
 * One cast between two types, held both as type oids and as type names; CastContext and CastMethod
 * are one-character codes.
 */
namespace Catalogs
{
    public class PgCast
    {
        public Oid Oid { get; set; }
        public Oid CastSource { get; set; }
        public Oid CastTarget { get; set; }
        public string CastFunc { get; set; }
        public string SourceTypeName { get; set; }
        public string TargetTypeName { get; set; }
        public char CastContext { get; set; }
        public char CastMethod { get; set; }
    }
}
