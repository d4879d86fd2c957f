/*
 * Contract for a schema: identifier, owner, comment and privilege list.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface ISchema : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Comment { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }
}
