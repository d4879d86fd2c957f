/*
 * Lists the catalog's composite types, optionally narrowed to given schemas. Each type is returned
 * as a creator that holds its name and schema plus a delegate; the delegate builds the full type
 * from the catalog's attribute data when it is invoked, not here.
 */
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using System.Collections.Generic;

namespace ScriptPlanning
{
    public static class CompositeTypesGetter
    {
        public static List<DatabaseObjectCreator<ICompositeType>> GetTypes(PgCatalog catalog, string schemaName = null)
        {
            // A null, empty or blank schema name becomes an empty list, which the list overload
            // reads as no filter.
            return GetTypes(catalog, !string.IsNullOrWhiteSpace(schemaName) ? new List<string>{ schemaName} : new List<string>());
        }

        public static List<DatabaseObjectCreator<ICompositeType>> GetTypes(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var result = new List<DatabaseObjectCreator<ICompositeType>>();

            var compositeTypeMaker = new CompositeTypeMaker();

            foreach (var pgType in catalog.PgClassCompositeTypes)
            {
                // An empty schema list keeps every type; otherwise a type is kept only if its
                // namespace is in the list.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgType.Value.TypNamespace))
                {
                    continue;
                }

                result.Add(new DatabaseObjectCreator<ICompositeType>(() => compositeTypeMaker.CreateCompositeType(pgType.Value, catalog.PgCompositeTypeAttributes))
                {
                    Name = pgType.Value.TypName,
                    SchemaName = pgType.Value.TypNamespace
                });
            }

            return result;
        }
    }
}
