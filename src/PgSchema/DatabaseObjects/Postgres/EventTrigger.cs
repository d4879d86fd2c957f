/*
 * Holds an event trigger as plain data: the event it fires on, a one-character enabled flag, its
 * tag filter list, and its function by oid, name and schema.
 */
using System.Collections.Generic;

namespace DatabaseObjects.Postgres
{
    public class EventTrigger : IEventTrigger
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public string Owner { get; set; }
        public string Event { get; set; }
        public char Enabled { get; set; }
        public List<string> Tags { get; set; }
        public uint FunctionOid { get; set; }
        public string FunctionName { get; set; }
        public string FunctionSchema { get; set; }
    }
}
