/*
 * Gathers text search templates from the catalog into lazy creators, one per template whose
 * namespace passes the optional schema filter. The creator's Name and SchemaName come straight
 * from the catalog row, and TextSearchTemplateMaker builds the template only when the creator's
 * delegate is called. The single-name overload treats a null, empty or whitespace name as no
 * filter.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class TextSearchTemplatesGetter
    {
        public static List<DatabaseObjectCreator<ITextSearchTemplate>> GetTextSearchTemplates(PgCatalog catalog, string schemaName = null)
        {
            return GetTextSearchTemplates(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ITextSearchTemplate>> GetTextSearchTemplates(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var maker = new TextSearchTemplateMaker();
            var objects = new List<DatabaseObjectCreator<ITextSearchTemplate>>();

            foreach (var pgTsTemplate in catalog.PgTsTemplates)
            {
                // The filter applies only when at least one schema name was given, and matching
                // uses the list's exact string equality.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgTsTemplate.Value.TmplNamespace))
                {
                    continue;
                }

                objects.Add(new DatabaseObjectCreator<ITextSearchTemplate>(() =>
                    {
                        return maker.Create(pgTsTemplate.Value);
                    })
                    {
                        Name = pgTsTemplate.Value.TmplName,
                        SchemaName = pgTsTemplate.Value.TmplNamespace
                    }
                    );
            }

            return objects;
        }
    }
}
