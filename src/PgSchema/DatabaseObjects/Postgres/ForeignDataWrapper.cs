/*
 * Holds a foreign-data wrapper as plain data: its owner, handler and validator function names, its
 * option strings and its privilege list built from the ACL.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class ForeignDataWrapper : IForeignDataWrapper
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string Handler { get; set; }
        public string Validator { get; set; }
        public List<string> Options { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }
}
