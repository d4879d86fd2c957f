/*
 * Holds a foreign server as plain data: its owner, the foreign-data wrapper it uses, optional type
 * and version strings, its option strings and its privileges.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class ForeignServer : IForeignServer
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string ForeignDataWrapper { get; set; }
        public string Type { get; set; }
        public string Version { get; set; }
        public List<string> Options { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }
}
