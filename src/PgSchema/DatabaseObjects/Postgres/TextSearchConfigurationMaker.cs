/*
 * Copies a text search configuration row into a TextSearchConfiguration, joining the parser's name
 * and namespace into one DatabaseObjectName; no null defaults are applied.
 */
namespace DatabaseObjects.Postgres
{
    public class TextSearchConfigurationMaker
    {
        public ITextSearchConfiguration Create(Catalogs.V2.PgTsConfig pgTsConfig)
        {
            return new TextSearchConfiguration
            {
                Oid = pgTsConfig.Oid.Value,
                Name = pgTsConfig.CfgName,
                SchemaName = pgTsConfig.CfgNamespace,
                Owner = pgTsConfig.CfgOwner,
                Parser = new DatabaseObjectName { Name = pgTsConfig.PrsName, SchemaName = pgTsConfig.PrsNamespace }
            };
        }
    }
}
