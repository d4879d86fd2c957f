/*
 * Adapter that exposes a comparable database as a scriptable IDatabase. Owner, encoding, locale,
 * tablespace, connection limit and the flag properties read straight through to the wrapped object
 * on each access. Name, SchemaName, Comment, Oid and Privileges are its own settable values and
 * keep their defaults until a caller assigns them.
 */
using System.Collections.Generic;
using System.Text;
using DatabaseObjects;

namespace ScriptPlanning
{
    class ScriptableDatabase : Scripting.ScriptableDatabaseObjects.Interfaces.IDatabase
    {
        Comparing.ComparableDatabaseObjects.Interfaces.IDatabase database;

        public string Name { get; set; }

        public string SchemaName { get; set; }

        public string Owner => database.Owner;

        public string Encoding => database.Encoding;

        public string LcCollate => database.LcCollate;

        public string LcCType => database.LcCType;

        public string Tablespace => database.Tablespace;

        public int ConnectionLimit => database.ConnectionLimit;

        public bool IsTemplate => database.IsTemplate;

        public bool AllowConnections => database.AllowConnections;

        public string Comment { get; set; }

        public uint Oid { get; set; }

        public List<ObjectAcl> Privileges { get; set; }

        public ScriptableDatabase(Comparing.ComparableDatabaseObjects.Interfaces.IDatabase database)
        {
            this.database = database;
        }
    }
}
