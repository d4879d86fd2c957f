/*
 * Declares a trigger and the two enums it uses. Its table and its function are each held as a name
 * plus schema. Timing is one of three firing points, and Events lists the statements that fire it.
 * The condition, transition table names and enabled state are kept as raw values.
 */
using System.Collections.Generic;

namespace DatabaseObjects
{
    public interface ITrigger : INameable
    {
        uint Oid { get; set; }
        string TableName { get; set; }
        string TableSchemaName { get; set; }
        string FunctionName { get; set; }
        string FunctionSchemaName { get; set; }
        bool ForEachRow { get; set; }
        TriggerTiming Timing { get; set; }
        List<TriggerEvent> Events { get; set; }
        string Condition { get; set; }
        string OldTableName { get; set; }
        string NewTableName { get; set; }
        char Enabled { get; set; }
    }

    public enum TriggerTiming
    {
        Before,
        After,
        InsteadOf
    }

    public enum TriggerEvent
    {
        Insert,
        Delete,
        Update,
        Truncate
    }
}
