/*
 * Lists text search parsers from the catalog as deferred creators, filtered by schema when a
 * schema list is given. Each creator knows the parser's name and schema without building anything,
 * and the shared TextSearchParserMaker produces the parser object when the creator runs.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class TextSearchParsersGetter
    {
        public static List<DatabaseObjectCreator<ITextSearchParser>> GetTextSearchParsers(PgCatalog catalog, string schemaName = null)
        {
            return GetTextSearchParsers(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ITextSearchParser>> GetTextSearchParsers(PgCatalog catalog, List<string> schemaNames = null)
        {
            // Null becomes an empty list, the value that turns the schema filter off.
            schemaNames = schemaNames ?? new List<string>();
            var maker = new TextSearchParserMaker();
            var objects = new List<DatabaseObjectCreator<ITextSearchParser>>();

            foreach (var pgTsParser in catalog.PgTsParsers)
            {
                // With schemaNames ["a", "b"], a parser whose PrsNamespace is "c" is skipped; with
                // no names, all parsers pass.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgTsParser.Value.PrsNamespace))
                {
                    continue;
                }

                objects.Add(new DatabaseObjectCreator<ITextSearchParser>(() =>
                    {
                        return maker.Create(pgTsParser.Value);
                    })
                    {
                        Name = pgTsParser.Value.PrsName,
                        SchemaName = pgTsParser.Value.PrsNamespace
                    }
                    );
            }

            return objects;
        }
    }
}
