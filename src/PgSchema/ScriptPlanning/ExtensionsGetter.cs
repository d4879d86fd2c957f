/*
 * Lists the extensions of a PgCatalog as DatabaseObjectCreator entries, optionally limited to
 * given schemas. Each IExtension is built lazily by one shared ExtensionMaker. The string overload
 * wraps a single schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class ExtensionsGetter
    {
        public static List<DatabaseObjectCreator<IExtension>> GetExtensions(PgCatalog catalog, string schemaName = null)
        {
            return GetExtensions(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IExtension>> GetExtensions(PgCatalog catalog, List<string> schemaNames = null)
        {
            // Null becomes an empty list, which keeps every extension.
            schemaNames = schemaNames ?? new List<string>();
            var extensions = new List<DatabaseObjectCreator<IExtension>>();

            var extensionMaker = new ExtensionMaker();

            foreach (var pgExtension in catalog.PgExtensions)
            {
                // The filter tests the extension's SchemaName, yet the creator below records an
                // empty SchemaName, so entries carry only ExtName.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgExtension.Value.SchemaName))
                {
                    continue;
                }

                extensions.Add(new DatabaseObjectCreator<IExtension>(() =>
                    {
                        return extensionMaker.Create(pgExtension.Value);
                    })
                    {
                        Name = pgExtension.Value.ExtName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return extensions;
        }
        
    }
}
