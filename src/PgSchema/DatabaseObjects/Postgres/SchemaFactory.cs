/*
 * Builds a Schema from one pg_namespace row, with an empty SchemaName because a schema is not
 * inside one.
 */
using Catalogs;
using Utils;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a schema from its pg_namespace row.</summary>
    public class SchemaFactory
    {
        /// <summary>
        /// Comment is copied without defaulting, so a null comment stays null.
        /// </summary>
        public ISchema CreateSchema(PgNamespace pgNamespace)
        {
            return new Schema
            {
                Oid = pgNamespace.Oid.Value,
                Name = pgNamespace.NspName,
                SchemaName = string.Empty,
                Owner = pgNamespace.Owner,
                Comment = pgNamespace.Comment,
                Privileges = FactoryUtils.CreatePrivileges(pgNamespace.NspAcl)
            };
        }
    }
}
