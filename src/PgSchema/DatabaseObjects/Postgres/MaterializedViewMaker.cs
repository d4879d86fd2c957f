/*
 * Builds a MaterializedView from a row whose schema, owner and tablespace are already names, and
 * copies them straight across. A null query becomes empty, while a null comment is kept.
 */
using DatabaseObjects;

namespace DatabaseObjects.Postgres
{
    public class MaterializedViewMaker
    {
        public IMaterializedView Create(Catalogs.V2.PgClassMaterializedView pgClassMView)
        {
            return new MaterializedView
            {
                Oid = pgClassMView.Oid.Value,
                Name = pgClassMView.RelName,
                SchemaName = pgClassMView.RelNamespace,
                Query = pgClassMView.ViewDefinition ?? string.Empty,
                WithData = pgClassMView.RelIsPopulated,
                Owner = pgClassMView.RelOwner,
                Tablespace = pgClassMView.RelTablespace,
				Comment = pgClassMView.Comment
			};
        }
    }
}
