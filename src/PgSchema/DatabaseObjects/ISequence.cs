/*
 * Contract for a sequence: owner, data type name, start, increment, bounds and cache as 64-bit
 * values, cycle flag and privileges.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface ISequence : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string DataType { get; set; }
        long Start { get; set; }
        long Increment { get; set; }
        long MinValue { get; set; }
        long MaxValue { get; set; }
        long Cache { get; set; }
        bool Cycle { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }
}
