/*
 * Lists indexes from a PostgreSQL catalog as deferred creators named by index and schema,
 * optionally limited to given schemas. Each creator's delegate passes the index row, the catalog's
 * index attributes and its operator classes to IndexMaker.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class IndexesGetter
    {
        public static List<DatabaseObjectCreator<IIndex>> GetIndexes(PgCatalog catalog, string schemaName = null)
        {
            return GetIndexes(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IIndex>> GetIndexes(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            
            var indexes = new List<DatabaseObjectCreator<IIndex>>();

            foreach (var pgClassIndex in catalog.PgClassIndexes)
            {
                // The filter tests the index row's own SchemaName. An empty list keeps all
                // indexes.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgClassIndex.Value.SchemaName))
                {
                    continue;
                }

                indexes.Add(
                    new DatabaseObjectCreator<IIndex>(() =>
                        {
                            // The attribute and operator-class maps are read from the catalog when
                            // the delegate runs.
                            return IndexMaker.CreateIndex(pgClassIndex.Value, catalog.PgClassIndexAttributes, catalog.PgOpClasses);
                        })
                        {
                            Name = pgClassIndex.Value.IndexName,
                            SchemaName = pgClassIndex.Value.SchemaName
                        }    
                );
                
            }

            return indexes;
        }
    }
}
