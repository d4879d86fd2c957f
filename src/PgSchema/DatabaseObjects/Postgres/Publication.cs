/*
 * Holds a publication as plain data: its owner, whether it covers all tables, which of insert,
 * update, delete and truncate it publishes, and its listed tables.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Publication : IPublication
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public string Owner { get; set; }
        public bool AllTables { get; set; }
        public bool PublishInsert { get; set; }
        public bool PublishUpdate { get; set; }
        public bool PublishDelete { get; set; }
        public bool PublishTruncate { get; set; }
        public List<DatabaseObjectName> Tables { get; set; }
    }
}
