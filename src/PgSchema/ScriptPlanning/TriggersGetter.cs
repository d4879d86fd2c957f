/*
 * Produces a lazy creator per trigger, filtered by the schema of the relation the trigger is
 * attached to rather than by a schema of the trigger itself. The creator's SchemaName is that
 * relation schema too. TriggerMaker builds the trigger object only when a creator's delegate runs.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class TriggersGetter
    {
        public static List<DatabaseObjectCreator<ITrigger>> GetTriggers(PgCatalog catalog, string schemaName = null)
        {
            return GetTriggers(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ITrigger>> GetTriggers(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var triggers = new List<DatabaseObjectCreator<ITrigger>>();

            var triggerMaker = new TriggerMaker();

            foreach (var pgTrigger in catalog.PgTriggers)
            {
                // With schemaNames ["sales"], a trigger on a table whose RelationNspName is
                // "sales" is kept and all others are skipped; an empty list keeps every trigger.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgTrigger.Value.RelationNspName))
                {
                    continue;
                }

                triggers.Add(new DatabaseObjectCreator<ITrigger>(() =>
                    {
                        return triggerMaker.Create(pgTrigger.Value);
                    })
                    {
                        Name = pgTrigger.Value.TgName,
                        SchemaName = pgTrigger.Value.RelationNspName
                    }
                    );
            }

            return triggers;
        }
        
    }
}
