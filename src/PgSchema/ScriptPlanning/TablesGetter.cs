/*
 * Lists ordinary tables from a PostgreSQL catalog as deferred creators named by namespace and
 * table name, optionally limited to given schemas. Each delegate asks a TableMaker shared by all
 * delegates to build the table. It passes the catalog's inheritances, table attributes, check,
 * unique and foreign key constraints, and foreign key referenced columns, with the table row last.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class TablesGetter
    {
        public static List<DatabaseObjectCreator<ITable>> GetTables(PgCatalog catalog, string schemaName = null)
        {
            // A null or whitespace name means no schema filter, so every ordinary table is listed.
            return GetTables(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ITable>> GetTables(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            
            var tables = new List<DatabaseObjectCreator<ITable>>();

            var tableMaker = new TableMaker();

            foreach (var pgTable in catalog.PgClassOrdinaryTables)
            {
                // This local copy is declared inside the loop, so each delegate captures its own
                // table row.
                var table = pgTable.Value;

                if (schemaNames.Count != 0 && !schemaNames.Contains(table.RelNamespace))
                {
                    continue;
                }

                tables.Add(new DatabaseObjectCreator<ITable>(() =>
                    {
                        // The catalog maps are read when the delegate runs, so it builds from
                        // whatever they hold at that time.
                        return tableMaker.CreateTable(catalog.PgInheritances, catalog.PgOrdinaryTableAttributes,
                            catalog.PgCheckConstraints, catalog.PgUniqueConstraints, catalog.PgFkConstraints,
                            catalog.PgFkReferencedColumns, table);
                    })
                    {
                        SchemaName = table.RelNamespace,
                        Name = table.RelName
                    }
                    );

            }

            return tables;
        }
        
        
    }
}
