/*
 * Turns one pg_cast row into a Cast whose source and target are common type names with a schema,
 * looked up by each type's OID.
 */
using System.Collections.Generic;
using Catalogs;

namespace DatabaseObjects.Postgres
{
    /// <summary>Makes a cast from its pg_cast row, named source_to_target; typeSchemas gives the schema of the types that are not in pg_catalog.</summary>
    public class CastMaker
    {
        public ICast Create(PgCast pgCast, IDictionary<Oid, string> typeSchemas)
        {
            // The name joins the raw catalog names, so a cast from int4 to text is named
            // int4_to_text even though SourceType reads integer. SchemaName is always empty. A
            // null, empty or "-" CastFunc gives a cast with no function.
            return new Cast
            {
                Oid = pgCast.Oid.Value,
                Name = pgCast.SourceTypeName + "_to_" + pgCast.TargetTypeName,
                SchemaName = string.Empty,
                SourceType = TypeName(pgCast.CastSource, pgCast.SourceTypeName, typeSchemas),
                TargetType = TypeName(pgCast.CastTarget, pgCast.TargetTypeName, typeSchemas),
                Function = string.IsNullOrEmpty(pgCast.CastFunc) || pgCast.CastFunc == "-" ? null : new DatabaseObjectName { Name = pgCast.CastFunc, SchemaName = string.Empty },
                Method = pgCast.CastMethod,
                Context = pgCast.CastContext
            };
        }

        /// <summary>
        /// The schema comes from typeSchemas when the map holds the OID; otherwise it falls back to
        /// pg_catalog.
        /// </summary>
        private static IDataTypeName TypeName(Oid oid, string typeName, IDictionary<Oid, string> typeSchemas)
        {
            string schemaName = null;
            // The null-conditional call leaves schemaName null when typeSchemas is null, so the
            // pg_catalog fallback applies.
            typeSchemas?.TryGetValue(oid, out schemaName);
            return new DatabaseObjectName { Name = DataType.GetDataTypeCommonName(typeName), SchemaName = schemaName ?? "pg_catalog" };
        }
    }
}
