/*
 * Contract for an event trigger: owner, event, enabled character, tag list, and its function by
 * identifier, name and schema.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface IEventTrigger : INameable
    {
        string Owner { get; set; }
        string Event { get; set; }
        char Enabled { get; set; }
        List<string> Tags { get; set; }
        uint FunctionOid { get; set; }
        string FunctionName { get; set; }
        string FunctionSchema { get; set; }
    }
}
