/*
 * Lists every role of a PgCatalog as a DatabaseObjectCreator named by RolName with an empty
 * SchemaName, ignoring schema arguments. Each IRole is built lazily from the role row and the
 * catalog's PgAuthMembers rows.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class RolesGetter
    {
        public static List<DatabaseObjectCreator<IRole>> GetRoles(PgCatalog catalog, string schemaName = null)
        {
            return GetRoles(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IRole>> GetRoles(PgCatalog catalog, List<string> schemaNames = null)
        {
            var roles = new List<DatabaseObjectCreator<IRole>>();

            var roleMaker = new RoleMaker();

            foreach (var pgRole in catalog.PgRoles)
            {
                roles.Add(new DatabaseObjectCreator<IRole>(() =>
                    {
                        // One RoleMaker serves every delegate, and catalog.PgAuthMembers is read
                        // only when a delegate runs.
                        return roleMaker.Create(pgRole.Value, catalog.PgAuthMembers);
                    })
                    {
                        Name = pgRole.Value.RolName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return roles;
        }
        
    }
}
