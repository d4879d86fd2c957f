/*
 * Builds a Role from one PgRole row and a list of PgAuthMember rows. Null collections and a null
 * comment become empty values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DatabaseObjects.Postgres
{
    public class RoleMaker
    {
        /// <summary>
        /// pgAuthMembers may hold memberships for every role, because only rows whose RoleId equals
        /// this role's oid are kept; one list can therefore be passed to each call. Each kept row's
        /// member name is used as both Name and Member, with an empty schema. A RolValidUntil of
        /// DateTime.MinValue becomes null.
        /// </summary>
        public IRole Create(Catalogs.PgRole pgRole, List<Catalogs.PgAuthMember> pgAuthMembers)
        {
            return new Role
            {
                Name = pgRole.RolName,
                SchemaName = string.Empty,
                Oid = pgRole.Oid.Value,
                SuperUser = pgRole.RolSuper,
                CreateDatabase = pgRole.RolCreateDb,
                CreateRole = pgRole.RolCreateRole,
                Inherit = pgRole.RolInherit,
                Login = pgRole.RolCanLogin,
                Replication = pgRole.RolReplication,
                BypassRls = pgRole.RolBypassRls,
                ConnectionLimit = pgRole.RolConnLimit,
                Password = pgRole.RolPassword,
                ValidUntil = pgRole.RolValidUntil == DateTime.MinValue ? (DateTime?)null : pgRole.RolValidUntil,
                Configuration = pgRole.RolConfig?.ToList() ?? new List<string>(),
                Comment = pgRole.Comment ?? string.Empty,
                Members = (pgAuthMembers ?? new List<Catalogs.PgAuthMember>())
                    .Where(m => m.RoleId == pgRole.Oid)
                    .Select(m => new RoleMember
                    {
                        Name = m.Member,
                        SchemaName = string.Empty,
                        Member = m.Member,
                        Grantor = m.Grantor,
                        AdminOption = m.Admin_Option
                    })
                    .ToList()
            };
        }
    }
}
