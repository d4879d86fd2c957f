using System.Collections.Generic;
using System.Text;
using DatabaseObjects;

namespace ScriptPlanning
{
    class ScriptableDatabase : Scripting.ScriptableDatabaseObjects.Interfaces.IDatabase
    {
        Comparing.ComparableDatabaseObjects.Interfaces.IDatabase createDatabaseComparison;

        public string Name { get; set; }

        public string SchemaName { get; set; }

        public string Owner => createDatabaseComparison.Owner;

        public string Encoding => createDatabaseComparison.Encoding;

        public string LcCollate => createDatabaseComparison.LcCollate;

        public string LcCType => createDatabaseComparison.LcCType;

        public string Tablespace => createDatabaseComparison.Tablespace;

        public int ConnectionLimit => createDatabaseComparison.ConnectionLimit;

        public bool IsTemplate => createDatabaseComparison.IsTemplate;

        public bool AllowConnections => createDatabaseComparison.AllowConnections;

        public string Comment { get; set; }

        public uint Oid { get; set; }

        public List<ObjectAcl> Privileges { get; set; }

        public ScriptableDatabase(Comparing.ComparableDatabaseObjects.Interfaces.IDatabase createDatabaseComparison)
        {
            this.createDatabaseComparison = createDatabaseComparison;
        }
    }
}
