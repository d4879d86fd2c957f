/*
 * Settable model of a view: owner, comment, query text, options, columns, the objects it depends
 * on and its privileges.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class View : IView
    {
        public uint Oid { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Owner { get; set; }
        public string Comment { get; set; }
        public string Query { get; set; }
        public List<string> Options { get; set; }
        public List<IViewColumn> Columns { get; set; }
        public List<DatabaseObjectName> Dependencies { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }
}
