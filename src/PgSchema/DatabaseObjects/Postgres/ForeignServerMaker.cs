/*
 * Builds a foreign server object from one pg_foreign_server row. SchemaName is left empty because
 * servers are not in a schema. A null option array becomes an empty list, and
 * FactoryUtils.CreatePrivileges turns the ACL into privileges.
 */
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class ForeignServerMaker
    {
        public IForeignServer Create(Catalogs.PgForeignServer pgForeignServer)
        {
            return new ForeignServer
            {
                Oid = pgForeignServer.Oid.Value,
                Name = pgForeignServer.SrvName,
                SchemaName = string.Empty,
                Owner = pgForeignServer.SrvOwner,
                ForeignDataWrapper = pgForeignServer.SrvFdw,
                Type = pgForeignServer.SrvType,
                Version = pgForeignServer.SrvVersion,
                Options = pgForeignServer.SrvOptions?.ToList() ?? new List<string>(),
                Privileges = FactoryUtils.CreatePrivileges(pgForeignServer.SrvAcl)
            };
        }
    }
}
