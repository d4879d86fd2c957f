/*
 * Lists the collations of a PgCatalog as DatabaseObjectCreator entries named by CollName and
 * SchemaName. Each ICollation is deferred until its delegate runs on a shared CollationMaker. The
 * string overload wraps one schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class CollationsGetter
    {
        public static List<DatabaseObjectCreator<ICollation>> GetCollations(PgCatalog catalog, string schemaName = null)
        {
            // Null, empty or whitespace means no schema filter.
            return GetCollations(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ICollation>> GetCollations(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var collations = new List<DatabaseObjectCreator<ICollation>>();

            var collationMaker = new CollationMaker();

            foreach (var pgCollation in catalog.PgCollations)
            {
                // An empty list keeps all collations; otherwise SchemaName must be listed, matched
                // case-sensitively by List.Contains.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgCollation.Value.SchemaName))
                {
                    continue;
                }

                collations.Add(new DatabaseObjectCreator<ICollation>(() =>
                    {
                        // Each delegate captures its own pgCollation, as a foreach variable is
                        // fresh per iteration.
                        return collationMaker.Create(pgCollation.Value);
                    })
                    {
                        Name = pgCollation.Value.CollName,
                        SchemaName = pgCollation.Value.SchemaName
                    }
                    );
            }

            return collations;
        }
        
    }
}
