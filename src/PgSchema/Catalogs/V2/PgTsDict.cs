/*
 * Data holder for one text search dictionary: identifier, name, schema, owner, template name and
 * schema, and the init option text.
 */
namespace Catalogs.V2
{
    public class PgTsDict
    {
        public Oid Oid { get; set; }
        public string DictName { get; set; }
        public string DictNamespace { get; set; }
        public string DictOwner { get; set; }
        public string DictTemplate { get; set; }
        public string DictTemplateNamespace { get; set; }
        public string DictInitOption { get; set; }
    }
}
