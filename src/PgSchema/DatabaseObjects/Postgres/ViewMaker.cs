/*
 * Builds a View from its catalog row plus its dependency and column rows, both looked up by the
 * view's Oid. Either dictionary may be null or lack the view, which gives an empty list. Columns
 * keep the order of the stored list, and a null comment, default or query becomes an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using Catalogs;
using Utils;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a view from its pg_class row, its dependencies and its columns.</summary>
    public class ViewMaker
    {
        public IView CreateView(Catalogs.V2.PgClassView view, Dictionary<Oid, List<ViewDependency>> viewDependencies, Dictionary<Oid, List<Catalogs.V2.PgViewAttribute>> viewAttributes)
        {
            var dependencies = viewDependencies != null && viewDependencies.ContainsKey(view.Oid) ? viewDependencies[view.Oid] : new List<ViewDependency>();
            var attributes = viewAttributes != null && viewAttributes.ContainsKey(view.Oid) ? viewAttributes[view.Oid] : new List<Catalogs.V2.PgViewAttribute>();

            // The query loses trailing whitespace and then all trailing semicolons, so 'SELECT
            // 1;\n' becomes 'SELECT 1'.
            return new View
            {
                Oid = view.Oid.Value,
                Name = view.RelName,
                SchemaName = view.RelNamespace,
                Owner = view.RelOwner,
                Comment = view.Comment ?? string.Empty,
                Query = (view.ViewDefinition ?? string.Empty).TrimEnd().TrimEnd(';'),
                Options = view.RelOptions?.ToList() ?? new List<string>(),
                Columns = attributes
                    .Select(a => (IViewColumn)new ViewColumn
                    {
                        Name = a.AttName,
                        SchemaName = view.RelNamespace,
                        Default = a.ColumnDefault ?? string.Empty,
                        Comment = a.Comment ?? string.Empty
                    })
                    .ToList(),
                Dependencies = dependencies
                    .Select(d => new DatabaseObjectName { Name = d.DepName, SchemaName = d.DepNspName })
                    .ToList(),
                Privileges = FactoryUtils.CreatePrivileges(view.RelAcl)
            };
        }
    }
}
