/*
 * Lists the extended statistics objects of a PgCatalog as DatabaseObjectCreator entries named by
 * StxName and StxNamespace, optionally limited to given schemas. Each IStatistics is built when
 * its delegate runs, from its row, the statistics table attributes and the whole PgStatisticExts
 * collection. The string overload wraps one schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class StatisticsGetter
    {
        public static List<DatabaseObjectCreator<IStatistics>> GetStatistics(PgCatalog catalog, string schemaName = null)
        {
            return GetStatistics(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IStatistics>> GetStatistics(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var statistics = new List<DatabaseObjectCreator<IStatistics>>();

            var statisticsMaker = new StatisticsMaker();

            foreach (var pgStatisticExt in catalog.PgStatisticExts)
            {
                // PgStatisticExts holds plain rows; with names given, only those in a listed
                // StxNamespace pass.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgStatisticExt.StxNamespace))
                {
                    continue;
                }

                statistics.Add(new DatabaseObjectCreator<IStatistics>(() =>
                    {
                        // The maker gets every statistics row, filtered or not, alongside the one
                        // being built.
                        return statisticsMaker.Create(pgStatisticExt, catalog.PgStatisticsTableAttributes, catalog.PgStatisticExts);
                    })
                    {
                        Name = pgStatisticExt.StxName,
                        SchemaName = pgStatisticExt.StxNamespace
                    }
                    );
            }

            return statistics;
        }
        
    }
}
