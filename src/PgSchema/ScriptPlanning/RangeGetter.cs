/*
 * Lists range types from a PostgreSQL catalog as deferred creators named by range and namespace.
 * Only ranges whose namespace is in the given list are kept, and an empty or null list keeps all
 * of them. Each delegate hands its range row to RangeFactory.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class RangeGetter
    {
        public static List<DatabaseObjectCreator<IRange>> GetRanges(PgCatalog catalog, string schemaName = null)
        {
            return GetRanges(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IRange>> GetRanges(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var ranges = new List<DatabaseObjectCreator<IRange>>();
            
            // PgRanges yields range rows directly rather than key/value pairs, so fields are read
            // without .Value.
            foreach (var pgRange in catalog.PgRanges)
            {
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgRange.NspName))
                {
                    continue;
                }

                ranges.Add(new DatabaseObjectCreator<IRange>(() =>
                    {
                        // The lambda captures this iteration's row, so each creator builds its own
                        // range.
                        return RangeFactory.Create(pgRange);
                    })
                    {
                        Name = pgRange.RangeName,
                        SchemaName = pgRange.NspName
                    }
                    ); 
            }

            return ranges;
        }
        
    }
}
