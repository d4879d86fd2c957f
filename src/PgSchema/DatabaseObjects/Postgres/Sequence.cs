/*
 * Holds a sequence as plain data: its owner and data type name, its start, increment, minimum,
 * maximum and cache values as 64-bit integers, its cycle flag and its privileges.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Sequence : ISequence
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string DataType { get; set; }
        public long Start { get; set; }
        public long Increment { get; set; }
        public long MinValue { get; set; }
        public long MaxValue { get; set; }
        public long Cache { get; set; }
        public bool Cycle { get; set; }
        public List<ObjectAcl> Privileges { get; set; }
    }
}
