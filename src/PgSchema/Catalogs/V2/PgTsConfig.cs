/*
 * Data holder for one text search configuration: name, schema, owner, and its parser's name and
 * schema.
 */
namespace Catalogs.V2
{
    public class PgTsConfig
    {
        public Oid Oid { get; set; }
        public string CfgName { get; set; }
        public string CfgNamespace { get; set; }
        public string CfgOwner { get; set; }
        public string PrsName { get; set; }
        public string PrsNamespace { get; set; }
    }
}
