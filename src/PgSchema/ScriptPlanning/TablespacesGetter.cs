/*
 * Wraps every tablespace in the catalog in a lazy creator whose Name is the tablespace's name and
 * whose SchemaName is empty. The call to the shared TableSpaceMaker waits until the creator's
 * delegate runs. The string overload turns a null or blank name into an empty list before
 * delegating.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class TablespacesGetter
    {
        public static List<DatabaseObjectCreator<ITableSpace>> GetTablespaces(PgCatalog catalog, string schemaName = null)
        {
            return GetTablespaces(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ITableSpace>> GetTablespaces(PgCatalog catalog, List<string> schemaNames = null)
        {
            var tablespaces = new List<DatabaseObjectCreator<ITableSpace>>();

            var tableSpaceMaker = new TableSpaceMaker();

            foreach (var pgTablespace in catalog.PgTablespaces)
            {
                tablespaces.Add(new DatabaseObjectCreator<ITableSpace>(() =>
                    {
                        // The lambda captures this iteration's loop variable, so each creator
                        // builds its own tablespace rather than the last one seen.
                        return tableSpaceMaker.Create(pgTablespace.Value);
                    })
                    {
                        Name = pgTablespace.Value.SpcName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return tablespaces;
        }
        
    }
}
