/*
 * Plain property holder for a database rename difference; NewNameValue carries the new name beside
 * the common identifying fields.
 */
using DatabaseObjects;
using Scripting.ScriptableDifferences.Interfaces;

namespace ScriptPlanning
{
    internal class DatabaseNameDifference : IDatabaseNameDifference
    {
        public string NewNameValue { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Comment { get; set; }
        public uint Oid { get; set; }
    }
}
