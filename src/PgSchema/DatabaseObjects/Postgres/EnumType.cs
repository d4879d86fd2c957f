/*
 * Holds an enum type as a plain data object: its identity, owner, comment and the list of its
 * labels.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class EnumType : IEnum
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string Comment { get; set; }
        public List<string> Labels { get; set; }
    }
}
