/*
 * Collects the catalog's text search configurations as lazy creators, optionally limited to a set
 * of schemas. Each creator exposes the configuration's name and schema at once and calls the
 * shared TextSearchConfigurationMaker only when run. A null or blank single schema name, like a
 * null or empty list, means every schema.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class TextSearchConfigurationsGetter
    {
        public static List<DatabaseObjectCreator<ITextSearchConfiguration>> GetTextSearchConfigurations(PgCatalog catalog, string schemaName = null)
        {
            return GetTextSearchConfigurations(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ITextSearchConfiguration>> GetTextSearchConfigurations(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var maker = new TextSearchConfigurationMaker();
            var objects = new List<DatabaseObjectCreator<ITextSearchConfiguration>>();

            foreach (var pgTsConfig in catalog.PgTsConfigs)
            {
                // An empty list keeps every row; otherwise the match is exact and case-sensitive,
                // so with ["public"] a configuration in "Public" is skipped.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgTsConfig.Value.CfgNamespace))
                {
                    continue;
                }

                objects.Add(new DatabaseObjectCreator<ITextSearchConfiguration>(() =>
                    {
                        return maker.Create(pgTsConfig.Value);
                    })
                    {
                        Name = pgTsConfig.Value.CfgName,
                        SchemaName = pgTsConfig.Value.CfgNamespace
                    }
                    );
            }

            return objects;
        }
    }
}
