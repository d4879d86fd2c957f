/*
 * Produces DatabaseObjectCreator entries for the catalog's current database alone, matched by
 * DatName against CurrentDatabaseName. Each IDatabase is built lazily and given an empty
 * SchemaName. The schema name arguments take no part in the selection.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class DatabasesGetter
    {
        public static List<DatabaseObjectCreator<IDatabase>> GetDatabases(PgCatalog catalog, string schemaName = null)
        {
            return GetDatabases(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IDatabase>> GetDatabases(PgCatalog catalog, List<string> schemaNames = null)
        {
            var databases = new List<DatabaseObjectCreator<IDatabase>>();

            var databaseMaker = new DatabaseMaker();

            foreach (var pgDatabase in catalog.PgDatabases)
            {
                // Yields one entry per row whose DatName equals CurrentDatabaseName, and none if
                // no row matches.
                if (pgDatabase.Value.DatName != catalog.CurrentDatabaseName)
                {
                    continue;
                }

                databases.Add(new DatabaseObjectCreator<IDatabase>(() =>
                    {
                        // The DatabaseMaker is shared by the delegates and only called when one
                        // runs.
                        return databaseMaker.Create(pgDatabase.Value);
                    })
                    {
                        Name = pgDatabase.Value.DatName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return databases;
        }
        
    }
}
