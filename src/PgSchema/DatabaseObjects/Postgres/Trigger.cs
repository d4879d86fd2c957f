/*
 * Settable model of one trigger: its table, function, row or statement level, timing, events,
 * condition and transition table names.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class Trigger : ITrigger
    {
        public uint Oid { get; set; }
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string TableName { get; set; }
        public string TableSchemaName { get; set; }
        public string FunctionName { get; set; }
        public string FunctionSchemaName { get; set; }
        public bool ForEachRow { get; set; }
        public TriggerTiming Timing { get; set; }
        public List<TriggerEvent> Events { get; set; }
        public string Condition { get; set; }
        public string OldTableName { get; set; }
        public string NewTableName { get; set; }
        /// <summary>
        /// Firing-state character; TriggerMaker stores 'O' when the row holds '\0'.
        /// </summary>
        public char Enabled { get; set; }
    }
}
