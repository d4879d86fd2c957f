/*
 * Builds lazy creators for text search dictionaries, keeping only those in the requested schemas
 * when any are given. Name and schema are set on the creator immediately, while
 * TextSearchDictionaryMaker turns the catalog row into a dictionary object only when the creator's
 * delegate is invoked.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class TextSearchDictionariesGetter
    {
        public static List<DatabaseObjectCreator<ITextSearchDictionary>> GetTextSearchDictionaries(PgCatalog catalog, string schemaName = null)
        {
            return GetTextSearchDictionaries(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ITextSearchDictionary>> GetTextSearchDictionaries(PgCatalog catalog, List<string> schemaNames = null)
        {
            // A null list is replaced by an empty one, so the filter below needs no null check; an
            // empty list means no filtering.
            schemaNames = schemaNames ?? new List<string>();
            var maker = new TextSearchDictionaryMaker();
            var objects = new List<DatabaseObjectCreator<ITextSearchDictionary>>();

            foreach (var pgTsDict in catalog.PgTsDicts)
            {
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgTsDict.Value.DictNamespace))
                {
                    continue;
                }

                objects.Add(new DatabaseObjectCreator<ITextSearchDictionary>(() =>
                    {
                        return maker.Create(pgTsDict.Value);
                    })
                    {
                        Name = pgTsDict.Value.DictName,
                        SchemaName = pgTsDict.Value.DictNamespace
                    }
                    );
            }

            return objects;
        }
    }
}
