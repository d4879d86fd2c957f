/*
 * Contract for a foreign server: owner, wrapper name, type, version, option strings and
 * privileges.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IForeignServer : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string ForeignDataWrapper { get; set; }
        string Type { get; set; }
        string Version { get; set; }
        List<string> Options { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }
}
