/*
 * Settable model of a tablespace holding owner, location, options, comment and privileges, with a
 * SchemaName that TableSpaceMaker leaves empty.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class TableSpace : ITableSpace
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string Location { get; set; }
        public List<string> Options { get; set; }
        public string Comment { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }
}
