/*
 * Lists every foreign-data wrapper of a PgCatalog as a DatabaseObjectCreator named by FdwName with
 * an empty SchemaName, ignoring any schema names passed in. Each IForeignDataWrapper is built only
 * when its delegate runs, by a ForeignDataWrapperMaker shared across the list.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class ForeignDataWrappersGetter
    {
        public static List<DatabaseObjectCreator<IForeignDataWrapper>> GetForeignDataWrappers(PgCatalog catalog, string schemaName = null)
        {
            // The wrapped list is ignored by the overload it calls.
            return GetForeignDataWrappers(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IForeignDataWrapper>> GetForeignDataWrappers(PgCatalog catalog, List<string> schemaNames = null)
        {
            var maker = new ForeignDataWrapperMaker();
            var objects = new List<DatabaseObjectCreator<IForeignDataWrapper>>();

            foreach (var pgForeignDataWrapper in catalog.PgForeignDataWrappers)
            {
                // The delegate captures its own pgForeignDataWrapper, so invoking entries later
                // still builds the matching wrapper.
                objects.Add(new DatabaseObjectCreator<IForeignDataWrapper>(() =>
                    {
                        return maker.Create(pgForeignDataWrapper.Value);
                    })
                    {
                        Name = pgForeignDataWrapper.Value.FdwName,
                        SchemaName = string.Empty
                    }
                    );
            }

            return objects;
        }
    }
}
