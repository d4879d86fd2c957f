/*
 * Builds an event trigger object from one pg_event_trigger row, and looks up the row of its
 * function by oid only to learn that function's schema.
 */
using System.Collections.Generic;
using System.Linq;

namespace DatabaseObjects.Postgres
{
    public class EventTriggerMaker
    {
        public IEventTrigger Create(Catalogs.PgEventTrigger pgEventTrigger, IDictionary<Catalogs.Oid, Catalogs.V2.PgProc> pgFunctions)
        {
            Catalogs.V2.PgProc pgFunction = null;
            // With a null dictionary the call is skipped, and with no entry for the oid
            // TryGetValue leaves pgFunction null; in both cases FunctionSchema becomes an empty
            // string.
            pgFunctions?.TryGetValue(pgEventTrigger.EvtFoid, out pgFunction);

            return new EventTrigger
            {
                Name = pgEventTrigger.EvtName,
                SchemaName = string.Empty,
                Owner = pgEventTrigger.Owner,
                Event = pgEventTrigger.EvtEvent,
                Enabled = pgEventTrigger.EvtEnabled,
                Tags = pgEventTrigger.EvtTags?.ToList() ?? new List<string>(),
                FunctionOid = pgEventTrigger.EvtFoid.Value,
                FunctionName = pgEventTrigger.FunctionName,
                FunctionSchema = pgFunction?.ProNamespace ?? string.Empty
            };
        }
    }
}
