/*
 * Contract for an enum type: identifier, owner, comment, and its labels as strings.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IEnum : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Comment { get; set; }
        List<string> Labels { get; set; }
    }
}
