/*
 * Data holder pairing a view's schema and name with a dependency's schema, name and kind
 * character.
 */
namespace Catalogs
{
    public class ViewDependency
    {
        public Oid Oid { get; set; }
        public string ViewNspName { get; set; }
        public string ViewName { get; set; }
        public string DepName { get; set; }
        public string DepNspName { get; set; }
        public char DepKind { get; set; }
    }
}
