/*
 * Lists the materialized views of a PgCatalog as DatabaseObjectCreator entries named by RelName
 * and RelNamespace. Each IMaterializedView is built only when its delegate runs, by a
 * MaterializedViewMaker shared across the list. The string overload wraps one schema name for the
 * list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class MViewsGetter
    {
        public static List<DatabaseObjectCreator<IMaterializedView>> GetMViews(PgCatalog catalog, string schemaName = null)
        {
            // Null, empty or whitespace means all schemas.
            return GetMViews(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IMaterializedView>> GetMViews(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var mViews = new List<DatabaseObjectCreator<IMaterializedView>>();

            var materializedViewMaker = new MaterializedViewMaker();

            foreach (var pgClassMView in catalog.PgClassMaterializedViews)
            {
                // With names given, a view is kept only if its RelNamespace is listed.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgClassMView.Value.RelNamespace))
                {
                    continue;
                }

                mViews.Add(new DatabaseObjectCreator<IMaterializedView>(() =>
                    {
                        // The maker gets only the view row, no other catalog collection.
                        return materializedViewMaker.Create(pgClassMView.Value);
                    })
                    {
                        Name = pgClassMView.Value.RelName,
                        SchemaName = pgClassMView.Value.RelNamespace
                    }
                    );
            }

            return mViews;
        }
        
    }
}
