/*
 * Lists the foreign tables of a PgCatalog as DatabaseObjectCreator entries named by RelName and
 * RelNamespace, optionally limited to given schemas. Each IForeignTable is built when its delegate
 * runs, from the table row and the catalog's attribute, inheritance and check-constraint
 * collections. The string overload wraps one schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class ForeignTablesGetter
    {
        public static List<DatabaseObjectCreator<IForeignTable>> GetForeignTables(PgCatalog catalog, string schemaName = null)
        {
            return GetForeignTables(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IForeignTable>> GetForeignTables(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var maker = new ForeignTableMaker();
            var objects = new List<DatabaseObjectCreator<IForeignTable>>();

            foreach (var pgForeignTable in catalog.PgForeignTables)
            {
                // An empty or null list keeps every table; otherwise RelNamespace must be listed.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgForeignTable.Value.RelNamespace))
                {
                    continue;
                }

                objects.Add(new DatabaseObjectCreator<IForeignTable>(() =>
                    {
                        // These collections are read from catalog at invocation, not copied when
                        // the list is built.
                        return maker.Create(pgForeignTable.Value, catalog.PgOrdinaryForeignTableAttributes, catalog.PgForeignTableInheritances, catalog.PgCheckConstraints);
                    })
                    {
                        Name = pgForeignTable.Value.RelName,
                        SchemaName = pgForeignTable.Value.RelNamespace
                    }
                    );
            }

            return objects;
        }
    }
}
