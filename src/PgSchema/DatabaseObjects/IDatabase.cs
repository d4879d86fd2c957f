/*
 * Contract for a database. Its settings are read-only here while the comment, identifier and
 * privileges can be set, so implementers have to supply the read-only values themselves.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IDatabase : INameable
    {
        string Owner { get; }
        string Encoding { get; }
        string LcCollate { get; }
        string LcCType { get; }
        string Tablespace { get; }
        int ConnectionLimit { get; }
        bool IsTemplate { get; }
        bool AllowConnections { get; }
        string Comment { get; set; }
        uint Oid { get; set; }
        List<ObjectAcl> Privileges { get; set; }
    }
}
