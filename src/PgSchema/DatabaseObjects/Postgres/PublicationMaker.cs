/*
 * Builds a publication from one pg_publication row and its table rows, which are looked up in a
 * dictionary keyed by the publication's oid.
 */
using System.Collections.Generic;
using System.Linq;

namespace DatabaseObjects.Postgres
{
    public class PublicationMaker
    {
        public IPublication Create(Catalogs.PgPublication pgPublication, IDictionary<Catalogs.Oid, List<Catalogs.PgPublicationRel>> pgPublicationRels)
        {
            // rels stays null when the dictionary is null or has no entry. It is then replaced by
            // an empty list, so a publication without table rows gets an empty Tables list.
            List<Catalogs.PgPublicationRel> rels = null;
            pgPublicationRels?.TryGetValue(pgPublication.Oid, out rels);

            // Tables are sorted by schema and then by table name, so for example public.b comes
            // before sales.a.
            return new Publication
            {
                Name = pgPublication.PubName,
                SchemaName = string.Empty,
                Oid = pgPublication.Oid.Value,
                Owner = pgPublication.PubOwner,
                AllTables = pgPublication.PubAllTables,
                PublishInsert = pgPublication.PubInsert,
                PublishUpdate = pgPublication.PubUpdate,
                PublishDelete = pgPublication.PubDelete,
                PublishTruncate = pgPublication.PubTruncate,
                Tables = (rels ?? new List<Catalogs.PgPublicationRel>())
                    .OrderBy(r => r.RelNamespace)
                    .ThenBy(r => r.RelName)
                    .Select(r => new DatabaseObjectName { Name = r.RelName, SchemaName = r.RelNamespace })
                    .ToList()
            };
        }
    }
}
