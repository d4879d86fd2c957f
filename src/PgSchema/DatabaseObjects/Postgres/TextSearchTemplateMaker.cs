/*
 * Builds a TextSearchTemplate from its catalog row; the init function is null when its name is
 * null or empty, while the lexize function is built from whatever name the row holds.
 */
namespace DatabaseObjects.Postgres
{
    public class TextSearchTemplateMaker
    {
        public ITextSearchTemplate Create(Catalogs.PgTsTemplate pgTsTemplate)
        {
            return new TextSearchTemplate
            {
                Oid = pgTsTemplate.Oid.Value,
                Name = pgTsTemplate.TmplName,
                SchemaName = pgTsTemplate.TmplNamespace,
                InitFunction = string.IsNullOrEmpty(pgTsTemplate.TmplInit) ? null : new DatabaseObjectName { Name = pgTsTemplate.TmplInit, SchemaName = pgTsTemplate.TmplInitNspName },
                LexizeFunction = new DatabaseObjectName { Name = pgTsTemplate.TmplLexize, SchemaName = pgTsTemplate.TmplLexizeNspName }
            };
        }
    }
}
