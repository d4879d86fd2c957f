/*
 * Builds a foreign-data wrapper object from one pg_foreign_data_wrapper row. SchemaName is set
 * empty because wrappers sit outside schemas. A null option array becomes an empty list, and
 * FactoryUtils.CreatePrivileges turns the ACL into privileges.
 */
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class ForeignDataWrapperMaker
    {
        public IForeignDataWrapper Create(Catalogs.PgForeignDataWrapper pgForeignDataWrapper)
        {
            return new ForeignDataWrapper
            {
                Oid = pgForeignDataWrapper.Oid.Value,
                Name = pgForeignDataWrapper.FdwName,
                SchemaName = string.Empty,
                Owner = pgForeignDataWrapper.FdwOwner,
                Handler = pgForeignDataWrapper.FdwHandler,
                Validator = pgForeignDataWrapper.FdwValidator,
                Options = pgForeignDataWrapper.FdwOptions?.ToList() ?? new List<string>(),
                Privileges = FactoryUtils.CreatePrivileges(pgForeignDataWrapper.FdwAcl)
            };
        }
    }
}
