/*
 * Builds a TextSearchDictionary from its catalog row, joining the template name and namespace into
 * one DatabaseObjectName and turning a null init-option string into an empty one.
 */
namespace DatabaseObjects.Postgres
{
    public class TextSearchDictionaryMaker
    {
        public ITextSearchDictionary Create(Catalogs.V2.PgTsDict pgTsDict)
        {
            return new TextSearchDictionary
            {
                Oid = pgTsDict.Oid.Value,
                Name = pgTsDict.DictName,
                SchemaName = pgTsDict.DictNamespace,
                Owner = pgTsDict.DictOwner,
                Template = new DatabaseObjectName { Name = pgTsDict.DictTemplate, SchemaName = pgTsDict.DictTemplateNamespace },
                Options = pgTsDict.DictInitOption ?? string.Empty
            };
        }
    }
}
