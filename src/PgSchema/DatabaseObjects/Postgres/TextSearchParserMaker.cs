/*
 * Builds a TextSearchParser from its catalog row by pairing each of its five support-function
 * names with that function's namespace through FunctionName.
 */
namespace DatabaseObjects.Postgres
{
    public class TextSearchParserMaker
    {
        public ITextSearchParser Create(Catalogs.PgTsParser pgTsParser)
        {
            return new TextSearchParser
            {
                Oid = pgTsParser.Oid.Value,
                Name = pgTsParser.PrsName,
                SchemaName = pgTsParser.PrsNamespace,
                StartFunction = FunctionName(pgTsParser.PrsStartNspName, pgTsParser.PrsStart),
                TokenFunction = FunctionName(pgTsParser.PrsTokenNspName, pgTsParser.PrsToken),
                EndFunction = FunctionName(pgTsParser.PrsEndNspName, pgTsParser.PrsEnd),
                LexTypesFunction = FunctionName(pgTsParser.PrsLexTypeNspName, pgTsParser.PrsLexType),
                HeadlineFunction = FunctionName(pgTsParser.PrsHeadlineNspName, pgTsParser.PrsHeadline)
            };
        }

        /// <summary>
        /// A null or empty name gives null, so an unset function stays absent instead of becoming a
        /// nameless object.
        /// </summary>
        private static DatabaseObjectName FunctionName(string schemaName, string name)
        {
            return string.IsNullOrEmpty(name) ? null : new DatabaseObjectName { Name = name, SchemaName = schemaName };
        }
    }
}
