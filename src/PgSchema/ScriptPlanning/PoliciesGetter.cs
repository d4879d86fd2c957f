/*
 * Lists the policies of a PgCatalog as DatabaseObjectCreator entries named by PolName and
 * PolicyNamespace. Each IPolicy is built only when its delegate runs, from the policy row and the
 * catalog's policy roles. The string overload wraps one schema name for the list overload.
 */
using System.Collections.Generic;
using Catalogs;
using Comparison.Comparers;
using DatabaseObjects;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public static class PoliciesGetter
    {
        public static List<DatabaseObjectCreator<IPolicy>> GetPolicies(PgCatalog catalog, string schemaName = null)
        {
            return GetPolicies(catalog, string.IsNullOrWhiteSpace(schemaName) ? new List<string>() : new List<string> {schemaName});
        }

        public static List<DatabaseObjectCreator<IPolicy>> GetPolicies(PgCatalog catalog, List<string> schemaNames = null)
        {
            schemaNames = schemaNames ?? new List<string>();
            var policies = new List<DatabaseObjectCreator<IPolicy>>();

            var policyMaker = new PolicyMaker();

            foreach (var pgPolicy in catalog.PgPolicies)
            {
                // An empty list keeps every policy; otherwise PolicyNamespace must be listed.
                if (schemaNames.Count != 0 && !schemaNames.Contains(pgPolicy.Value.PolicyNamespace))
                {
                    continue;
                }

                policies.Add(new DatabaseObjectCreator<IPolicy>(() =>
                    {
                        // catalog.PgPolicyRoles is read when the delegate runs, not when the list
                        // is built.
                        return policyMaker.Create(pgPolicy.Value, catalog.PgPolicyRoles);
                    })
                    {
                        Name = pgPolicy.Value.PolName,
                        SchemaName = pgPolicy.Value.PolicyNamespace
                    }
                    );
            }

            return policies;
        }
        
    }
}
