/*
 * Lists every publication of a PgCatalog as a DatabaseObjectCreator named by PubName with an empty
 * SchemaName; schema arguments do not filter. Each IPublication is built when its delegate runs,
 * from the publication row and the catalog's publication relations.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class PublicationsGetter
    {
        public static List<DatabaseObjectCreator<IPublication>> GetPublications(PgCatalog catalog, string schemaName = null)
        {
            return GetPublications(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IPublication>> GetPublications(PgCatalog catalog, List<string> schemaNames = null)
        {
            var publications = new List<DatabaseObjectCreator<IPublication>>();

            var publicationMaker = new PublicationMaker();

            foreach (var pgPublication in catalog.PgPublications)
            {
                publications.Add(new DatabaseObjectCreator<IPublication>(() =>
                    {
                        // catalog.PgPublicationRels is read at invocation, so a later replacement
                        // of that collection is seen.
                        return publicationMaker.Create(pgPublication.Value, catalog.PgPublicationRels);
                    })
                    {
                        // Order follows the enumeration of catalog.PgPublications.
                        Name = pgPublication.Value.PubName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return publications;
        }
        
    }
}
