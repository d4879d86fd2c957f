/*
 * Declares a named tablespace: its OID, owner, location, option strings, comment and access
 * privileges as ObjectAcl entries.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface ITableSpace : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Location { get; set; }
        List<string> Options { get; set; }
        string Comment { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }
}
