/*
 * Holds one PostgreSQL database's properties as plain settable values and implements both the
 * scripting and the comparing IDatabase interfaces, so one object can be handed to both sides.
 */
using System.Collections.Generic;
using DatabaseObjects;

namespace ScriptableDatabaseObjects.Postgres
{
    /// <summary>One database, as the scripts, the comparisons and the catalog see it.</summary>
    public class Database : Scripting.ScriptableDatabaseObjects.Interfaces.IDatabase, Comparing.ComparableDatabaseObjects.Interfaces.IDatabase
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Owner { get; set; }
        public string Encoding { get; set; }
        public string LcCollate { get; set; }
        public string LcCType { get; set; }
        public string Tablespace { get; set; }
        public int ConnectionLimit { get; set; }
        public bool IsTemplate { get; set; }
        public bool AllowConnections { get; set; }
        public string Comment { get; set; }
        public uint Oid { get; set; }
        /// <summary>
        /// It has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<ObjectAcl> Privileges { get; set; }
    }
}
