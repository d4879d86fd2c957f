/*
 * Declares the shape of a named subscription: its OID, owner and database, whether it is enabled,
 * its synchronous-commit setting, connection string, slot name and the names of the publications
 * it lists.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface ISubscription : INameable
    {
        uint Oid { get; set; }
        string Owner { get; set; }
        string DatabaseName { get; set; }
        bool Enabled { get; set; }
        string SynchronousCommit { get; set; }
        string ConnectionInfo { get; set; }
        string SlotName { get; set; }
        List<string> Publications { get; set; }
    }
}
