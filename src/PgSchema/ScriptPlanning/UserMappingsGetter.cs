/*
 * Wraps every user mapping in the catalog in a lazy creator with an empty schema name, and
 * UserMappingMaker builds the mapping when the creator's delegate runs.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class UserMappingsGetter
    {
        public static List<DatabaseObjectCreator<IUserMapping>> GetUserMappings(PgCatalog catalog, string schemaName = null)
        {
            return GetUserMappings(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IUserMapping>> GetUserMappings(PgCatalog catalog, List<string> schemaNames = null)
        {
            var maker = new UserMappingMaker();
            var objects = new List<DatabaseObjectCreator<IUserMapping>>();

            foreach (var pgUserMapping in catalog.PgUserMappings)
            {
                objects.Add(new DatabaseObjectCreator<IUserMapping>(() =>
                    {
                        return maker.Create(pgUserMapping.Value);
                    })
                    {
                        // A mapping ties a user to a server, so the name joins both with an
                        // underscore: user "app" on server "remote" gives "app_remote". This way,
                        // mappings of different users on the same server get different names.
                        Name = pgUserMapping.Value.UseName + "_" + pgUserMapping.Value.SrvName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return objects;
        }
    }
}
