/*
 * Turns a pg_database row into a Database object from the scriptable-objects namespace, decoding
 * its ACL into privileges through FactoryUtils.
 */
using ScriptableDatabaseObjects.Postgres;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class DatabaseMaker
    {
        /// <summary>
        /// Owner and Tablespace take the row's DatDba and DatTablespace values as they are.
        /// </summary>
        public IDatabase Create(Catalogs.PgDatabase pgDatabase)
        {
            // SchemaName is the empty string, since a database sits outside any schema. Comment is
            // always the empty string and is not taken from the row.
            return new Database
            {
                Name = pgDatabase.DatName,
                SchemaName = string.Empty,
                Oid = pgDatabase.Oid.Value,
                Owner = pgDatabase.DatDba,
                Encoding = pgDatabase.Encoding,
                LcCollate = pgDatabase.DatCollate,
                LcCType = pgDatabase.DatCType,
                Tablespace = pgDatabase.DatTablespace,
                ConnectionLimit = pgDatabase.DatConnLimit,
                IsTemplate = pgDatabase.DatIsTemplate,
                AllowConnections = pgDatabase.DatAllowConn,
                Comment = string.Empty,
                Privileges = FactoryUtils.CreatePrivileges(pgDatabase.DatAcl)
            };
        }
    }
}
