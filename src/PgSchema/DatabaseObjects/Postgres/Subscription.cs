/*
 * Holds a logical replication subscription as plain data: its owner, database, enabled flag,
 * synchronous commit setting, connection string, slot name and subscribed publications.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Subscription : ISubscription
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public string DatabaseName { get; set; }
        public bool Enabled { get; set; }
        public string SynchronousCommit { get; set; }
        public string ConnectionInfo { get; set; }
        public string SlotName { get; set; }
        public List<string> Publications { get; set; }
    }
}
