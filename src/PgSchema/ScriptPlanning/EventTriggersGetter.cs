/*
 * Lists every event trigger of a PgCatalog as a DatabaseObjectCreator named by EvtName with an
 * empty SchemaName; no schema filter applies. Each IEventTrigger is built when its delegate runs,
 * from the trigger row and the catalog's functions.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class EventTriggersGetter
    {
        public static List<DatabaseObjectCreator<IEventTrigger>> GetEventTriggers(PgCatalog catalog, string schemaName = null)
        {
            return GetEventTriggers(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IEventTrigger>> GetEventTriggers(PgCatalog catalog, List<string> schemaNames = null)
        {
            var eventTriggers = new List<DatabaseObjectCreator<IEventTrigger>>();

            var eventTriggerMaker = new EventTriggerMaker();

            // PgEventTriggers is enumerated as plain rows, without a .Value step.
            foreach (var pgEventTrigger in catalog.PgEventTriggers)
            {
                eventTriggers.Add(new DatabaseObjectCreator<IEventTrigger>(() =>
                    {
                        // catalog.PgFunctions is read at invocation time, so the catalog must
                        // still hold it then.
                        return eventTriggerMaker.Create(pgEventTrigger, catalog.PgFunctions);
                    })
                    {
                        Name = pgEventTrigger.EvtName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return eventTriggers;
        }
        
    }
}
