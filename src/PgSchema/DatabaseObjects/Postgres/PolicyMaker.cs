/*
 * Builds a policy from one pg_policy row plus its role rows, which come from a dictionary keyed by
 * the policy's oid.
 */
using System.Collections.Generic;
using System.Linq;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a row level security policy from its pg_policy row and its roles.</summary>
    public class PolicyMaker
    {
        public IPolicy Create(Catalogs.V2.PgPolicy row, IDictionary<Catalogs.Oid, List<Catalogs.V2.PgPolicyRole>> policyRoles)
        {
            // A null dictionary or a missing key gives no roles. Role names are then cleaned: null
            // or empty names are dropped, duplicates removed and the rest sorted, so the list has
            // a stable order whatever order the rows arrived in.
            var roles = policyRoles != null && policyRoles.ContainsKey(row.Oid) ? policyRoles[row.Oid] : new List<Catalogs.V2.PgPolicyRole>();

            return new Policy
            {
                Oid = row.Oid.Value,
                Name = row.PolName,
                SchemaName = row.PolicyNamespace,
                TableName = row.PolicyTable,
                Permissive = row.PolPermissive,
                Command = GetCommand(row.PolCmd),
                Roles = roles.Select(r => r.RoleName).Where(r => !string.IsNullOrEmpty(r)).Distinct().OrderBy(r => r).ToList(),
                UsingExpression = row.PolQual ?? string.Empty,
                CheckExpression = row.PolWithCheck ?? string.Empty
            };
        }

        /// <summary>
        /// Maps the polcmd letter to a command: r is select, a is insert, w is update and d is
        /// delete. Any other character, such as *, gives All.
        /// </summary>
        private static PolicyCommand GetCommand(char polCmd)
        {
            switch (polCmd)
            {
                case 'r':
                    return PolicyCommand.Select;
                case 'a':
                    return PolicyCommand.Insert;
                case 'w':
                    return PolicyCommand.Update;
                case 'd':
                    return PolicyCommand.Delete;
                default:
                    return PolicyCommand.All;
            }
        }
    }
}
