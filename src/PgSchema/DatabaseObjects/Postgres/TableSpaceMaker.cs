/*
 * Copies one tablespace catalog row into a TableSpace, replacing a null location, option list or
 * comment with an empty value. SchemaName is empty because a tablespace belongs to no schema.
 */
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class TableSpaceMaker
    {
        public ITableSpace Create(Catalogs.PgTablespace pgTablespace)
        {
            return new TableSpace
            {
                Name = pgTablespace.SpcName,
                SchemaName = string.Empty,
                Oid = pgTablespace.Oid.Value,
                Owner = pgTablespace.Owner,
                Location = pgTablespace.SpcLocation ?? string.Empty,
                Options = pgTablespace.SpcOptions?.ToList() ?? new List<string>(),
                Comment = pgTablespace.Comment ?? string.Empty,
                Privileges = FactoryUtils.CreatePrivileges(pgTablespace.SpcAcl)
            };
        }
    }
}
