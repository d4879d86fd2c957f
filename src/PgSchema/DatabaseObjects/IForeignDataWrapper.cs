/*
 * Contract for a foreign data wrapper: owner, handler and validator names, option strings and
 * privileges.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IForeignDataWrapper : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string Handler { get; set; }
        string Validator { get; set; }
        List<string> Options { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }
}
