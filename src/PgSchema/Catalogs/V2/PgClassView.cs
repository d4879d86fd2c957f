/*
 * Data holder for one view: identifier, name, schema, owner, privilege string, options, comment
 * and definition text, with no behaviour.
 */
namespace Catalogs.V2
{
    public class PgClassView
    {
        public Oid Oid { get; set; }
        public string RelName { get; set; }
        public string RelNamespace { get; set; }
        public string RelOwner { get; set; }
        public string RelAcl { get; set; }
        public string[] RelOptions { get; set; }
        public string Comment { get; set; }
        public string ViewDefinition { get; set; }
    }
}
