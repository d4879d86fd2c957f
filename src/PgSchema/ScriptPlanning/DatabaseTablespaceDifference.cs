/*
 * Plain property holder for moving a database to another tablespace: NewTablespaceName names the
 * destination and DatabaseToAlter the database, beside the common identifying fields.
 */
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ScriptableDifferences.Interfaces;

namespace ScriptPlanning
{
    internal class DatabaseTablespaceDifference : IDatabaseTablespaceDifference
    {
        public string NewTablespaceName { get; set; }
        public string DatabaseToAlter { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Comment { get; set; }
        public uint Oid { get; set; }
    }
}
