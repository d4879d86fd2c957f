/*
 * Lists every foreign server of a PgCatalog as a DatabaseObjectCreator named by SrvName with an
 * empty SchemaName; schema arguments do not filter. Each IForeignServer is built lazily from its
 * catalog row by one shared ForeignServerMaker.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class ForeignServersGetter
    {
        public static List<DatabaseObjectCreator<IForeignServer>> GetForeignServers(PgCatalog catalog, string schemaName = null)
        {
            return GetForeignServers(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IForeignServer>> GetForeignServers(PgCatalog catalog, List<string> schemaNames = null)
        {
            var maker = new ForeignServerMaker();
            var objects = new List<DatabaseObjectCreator<IForeignServer>>();

            foreach (var pgForeignServer in catalog.PgForeignServers)
            {
                // The list keeps the enumeration order of catalog.PgForeignServers.
                objects.Add(new DatabaseObjectCreator<IForeignServer>(() =>
                    {
                        // Nothing is read from the row beyond SrvName until the delegate is
                        // invoked.
                        return maker.Create(pgForeignServer.Value);
                    })
                    {
                        Name = pgForeignServer.Value.SrvName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return objects;
        }
    }
}
