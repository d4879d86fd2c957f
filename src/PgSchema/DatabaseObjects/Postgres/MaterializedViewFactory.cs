/*
 * Builds a MaterializedView from a pg_class row, looking up the schema and owner names in the
 * catalog by oid. A null view definition becomes empty, while a null comment stays null and
 * Tablespace is not set.
 */
using DatabaseObjects;
using Catalogs;

namespace DatabaseObjects.Postgres
{
    public class MaterializedViewFactory
    {
        public IMaterializedView Create(Catalogs.PgCatalog catalog, Catalogs.PgClass pgClass)
        {
            return new MaterializedView
            {
                Oid = pgClass.Oid.Value,
                Name = pgClass.RelName,
                SchemaName = catalog.PgNamespaces[pgClass.RelNamespace].NspName,
                Query = pgClass.ViewDefinition ?? string.Empty,
                WithData = pgClass.RelIsPopulated,
                Owner = catalog.PgRoles[pgClass.RelOwner].RolName,
                Comment = pgClass.Comment
            };
        }
    }
}
