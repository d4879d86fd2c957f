/*
 * Lists schemas from a PostgreSQL catalog as deferred creators, always leaving out system
 * namespaces. It first collects the OIDs of information_schema and every namespace starting with
 * "pg_". It then takes either the requested namespaces by name or all of them, and drops any whose
 * OID is a system one. Each delegate calls a SchemaFactory shared by all delegates.
 */
using System.Collections.Generic;
using System.Linq;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class SchemasGetter
    {
        public static List<DatabaseObjectCreator<ISchema>> GetSchemas(PgCatalog catalog, string schemaName = null)
        {
            return GetSchemas(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<ISchema>> GetSchemas(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            
            var schemas = new List<DatabaseObjectCreator<ISchema>>();

            var schemaFactory = new SchemaFactory();
            
            // The prefix test is case-sensitive: pg_catalog and pg_toast are excluded, but "PG_x"
            // is kept.
            var systemNamespaces = catalog.PgNamespaces.Where(n => n.Value.NspName == "information_schema" || n.Value.NspName.StartsWith("pg_")).Select(n => n.Value.Oid).ToList();
            
            // Schemas are matched by NspName. A requested system schema is still dropped by the
            // next filter.
            var validNamespace = schemaNames.Count != 0 ? catalog.PgNamespaces.Values.Where(n => schemaNames.Contains(n.NspName)) : catalog.PgNamespaces.Values;
            
            foreach (var pgSchema in validNamespace.Where(n => !systemNamespaces.Contains(n.Oid)))
            {
                schemas.Add(new DatabaseObjectCreator<ISchema>(() =>
                    {
                        return schemaFactory.CreateSchema(pgSchema);
                        
                    }
                )
                {
                    // A schema belongs to no schema, so SchemaName is empty rather than null.
                    Name = pgSchema.NspName,
                    SchemaName = string.Empty
                });
            }

            return schemas;

        }
    }
}
