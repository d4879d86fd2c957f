/*
 * Lists the access methods of a PgCatalog as DatabaseObjectCreator entries whose Name and
 * SchemaName are set at once. Each IAccessMethod is built only when its entry's delegate runs. The
 * string overload turns one schema name into a list and defers to the list overload, which does
 * the filtering.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class AccessMethodsGetter
    {
        public static List<DatabaseObjectCreator<IAccessMethod>> GetAccessMethods(PgCatalog catalog, string schemaName = null)
        {
            // Null, empty or whitespace gives an empty list, meaning no schema filter.
            return GetAccessMethods(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IAccessMethod>> GetAccessMethods(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var accessMethods = new List<DatabaseObjectCreator<IAccessMethod>>();

            var accessMethodMaker = new AccessMethodMaker();

            foreach (var pgAm in catalog.PgAccessMethods)
            {
                // An empty list keeps all entries; otherwise NspName must match a listed name
                // exactly.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgAm.Value.NspName))
                {
                    continue;
                }

                accessMethods.Add(new DatabaseObjectCreator<IAccessMethod>(() =>
                    {
                        return accessMethodMaker.Create(pgAm.Value);
                    })
                    {
                        Name = pgAm.Value.AmName,
                        SchemaName = pgAm.Value.NspName
                    }
                    );
            }

            return accessMethods;
        }
        
    }
}
