/*
 * Lists views from a PostgreSQL catalog as deferred creators named by namespace and view name,
 * optionally limited to given schemas. Each delegate passes its view row, the catalog's view
 * dependencies and view attributes to a ViewMaker shared by every delegate built in this call.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class ViewsGetter
    {
        public static List<DatabaseObjectCreator<IView>> GetViews(PgCatalog catalog, string schemaName = null)
        {
            // A null or whitespace name yields an empty filter list, which keeps every view.
            return GetViews(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IView>> GetViews(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            
            var views = new List<DatabaseObjectCreator<IView>>();

            var viewMaker = new ViewMaker();
            
            foreach (var classView in catalog.PgClassViews)
            {
                var view = classView.Value;

                // Schema matching is exact and case-sensitive against the view's RelNamespace.
                if (schemaNames.Count != 0 && !schemaNames.Contains(view.RelNamespace))
                {
                    continue;
                }

                views.Add(new DatabaseObjectCreator<IView>(() =>
                    {
                        // The view local is declared per iteration, so each delegate builds its
                        // own view.
                        return viewMaker.CreateView(view, catalog.ViewDependencies, catalog.PgViewAttributes);
                    })
                    {
                        SchemaName = view.RelNamespace,
                        Name = view.RelName
                    }
                );
                
            }

            return views;
        }
        
        
    }
}
