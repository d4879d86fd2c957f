/*
 * Lists domains from a PostgreSQL catalog, optionally limited to some schemas, without building
 * them yet. Each catalog domain whose namespace passes the filter becomes a DatabaseObjectCreator
 * that carries its schema and type name. Its delegate calls DomainMaker with that domain and the
 * catalog's domain check constraints. The single-name overload turns a null or blank name into an
 * empty list, which disables the filter.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class DomainsGetter
    {
        public static List<DatabaseObjectCreator<IDomain>> GetDomains(PgCatalog catalog, string schemaName = null)
        {
            return GetDomains(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IDomain>> GetDomains(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var domains = new List<DatabaseObjectCreator<IDomain>>();

            foreach (var pgDomain in catalog.PgDomains)
            {
                // An empty filter keeps every domain. Otherwise the match is exact and
                // case-sensitive, so a filter of "Public" skips a domain in "public".
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgDomain.Value.TypNamespace))
                {
                    continue;
                }

                // The lambda captures this iteration's loop variable, so each creator builds its
                // own domain.
                domains.Add(new DatabaseObjectCreator<IDomain>(() =>
                        {
                            return DomainMaker.CreateDomain(pgDomain.Value, catalog.PgDomainCheckConstraints);
                        })
                        {
                            SchemaName = pgDomain.Value.TypNamespace,
                            Name = pgDomain.Value.TypName,
                        }
                    );
                
            }

            return domains;
        }
        
    }
}
