/*
 * Lists the aggregates of a PgCatalog as DatabaseObjectCreator entries named by AggName and
 * AggSchema. Each IAggregate is built lazily, when its entry's delegate runs. The string overload
 * wraps one schema name into a list for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class AggregatesGetter
    {
        public static List<DatabaseObjectCreator<IAggregate>> GetAggregates(PgCatalog catalog, string schemaName = null)
        {
            // Null, empty or whitespace means no schema filter.
            return GetAggregates(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IAggregate>> GetAggregates(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var aggregates = new List<DatabaseObjectCreator<IAggregate>>();

            var aggregateMaker = new AggregateMaker();

            foreach (var pgAggregate in catalog.PgAggregates)
            {
                // With any names given, only aggregates whose AggSchema is listed are kept.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgAggregate.AggSchema))
                {
                    continue;
                }

                aggregates.Add(new DatabaseObjectCreator<IAggregate>(() =>
                    {
                        // catalog.PgFunctions and PgFunctionArgumentTypes are read when the
                        // delegate runs, not when the list is built.
                        return aggregateMaker.Create(pgAggregate, catalog.PgFunctions, catalog.PgFunctionArgumentTypes);
                    })
                    {
                        Name = pgAggregate.AggName,
                        SchemaName = pgAggregate.AggSchema
                    }
                    );
            }

            return aggregates;
        }
        
    }
}
