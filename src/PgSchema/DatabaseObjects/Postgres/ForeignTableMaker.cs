/*
 * Turns one foreign table row into a ForeignTable. Its columns, parents and check constraints come
 * from dictionaries keyed by the table's oid, and a null dictionary or a missing key yields an
 * empty list. Columns are filtered, sorted by attnum and typed through helpers that share the same
 * pg_catalog special cases. Only local check constraints are kept, sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class ForeignTableMaker
    {
        public IForeignTable Create(Catalogs.V2.PgForeignTable pgForeignTable,
            IDictionary<Catalogs.Oid, List<Catalogs.V2.PgOrdinaryForeignTableAttribute>> pgForeignTableAttributes,
            IDictionary<Catalogs.Oid, List<Catalogs.PgForeignTableInheritance>> pgForeignTableInheritances,
            IDictionary<Catalogs.Oid, List<Catalogs.PgConstraint>> pgCheckConstraints)
        {
            // Parents are ordered by inhseqno, so the list follows the declared inherits order.
            // parents.Count is also used below to decide which columns to keep.
            var parents = pgForeignTableInheritances != null && pgForeignTableInheritances.TryGetValue(pgForeignTable.FtRelId, out var inheritances)
                ? inheritances.OrderBy(i => i.InhSeqNo)
                    .Select(i => new DatabaseObjectName { Name = i.ParentName, SchemaName = i.ParentSchemaName })
                    .ToList()
                : new List<DatabaseObjectName>();

            var attributes = pgForeignTableAttributes != null && pgForeignTableAttributes.TryGetValue(pgForeignTable.FtRelId, out var attributeRows)
                ? attributeRows
                : new List<Catalogs.V2.PgOrdinaryForeignTableAttribute>();

            var constraints = pgCheckConstraints != null && pgCheckConstraints.TryGetValue(pgForeignTable.FtRelId, out var constraintRows)
                ? constraintRows
                : new List<Catalogs.PgConstraint>();

            // Dropped columns are skipped. When the table has parents, only locally declared
            // columns are kept, because inherited ones belong to a parent. With no parents, every
            // column is kept whatever its attislocal flag.
            return new ForeignTable
            {
                Oid = pgForeignTable.FtRelId.Value,
                Name = pgForeignTable.RelName,
                SchemaName = pgForeignTable.RelNamespace,
                Owner = pgForeignTable.RelOwner,
                Comment = pgForeignTable.Comment ?? string.Empty,
                ServerName = pgForeignTable.FtServer,
                Options = pgForeignTable.FtOptions?.ToList() ?? new List<string>(),
                ParentTables = parents,
                Columns = attributes
                    .Where(a => !a.AttIsDropped && (a.AttIsLocal || parents.Count == 0))
                    .OrderBy(a => a.AttNum)
                    .Select(a => (IForeignTableColumn)new ForeignTableColumn
                    {
                        // A pg_catalog type loses its schema, so for example int4 gets an empty
                        // DataTypeSchema. Collation is null when HasCollation is false. Default is
                        // read only when atthasdef is set.
                        Name = a.AttName,
                        DataTypeSchema = a.DataTypeSchema == "pg_catalog" ? string.Empty : a.DataTypeSchema,
                        DataType = GetDataType(a),
                        IsArray = IsArray(a),
                        CollationSchema = HasCollation(a) ? a.CollationSchema : null,
                        Collation = HasCollation(a) ? a.CollationName : null,
                        NotNull = a.AttNotNull,
                        Default = a.AttHasDef ? a.ColumnDefault : null,
                        Options = a.AttFdwOptions?.ToList() ?? new List<string>(),
                        Comment = a.Comment ?? string.Empty
                    })
                    .ToList(),
                CheckConstraints = constraints
                    .Where(c => c.ConType == 'c' && c.ConIsLocal)
                    .OrderBy(c => c.ConName)
                    .Select(c => (IForeignTableCheckConstraint)new ForeignTableCheckConstraint { Name = c.ConName, Definition = c.ConSrc })
                    .ToList(),
                Privileges = FactoryUtils.CreatePrivileges(pgForeignTable.RelAcl)
            };
        }

        /// <summary>
        /// True for any collation except none and pg_catalog.default, so a column using the
        /// database default collation gets a null schema and name.
        /// </summary>
        private static bool HasCollation(Catalogs.V2.PgOrdinaryForeignTableAttribute attribute)
        {
            return !string.IsNullOrEmpty(attribute.CollationName) && !(attribute.CollationName == "default" && attribute.CollationSchema == "pg_catalog");
        }

        /// <summary>
        /// An underscore-prefixed name counts as an array only in pg_catalog or when AttNDims &gt;
        /// 0; for example, a type _foo outside pg_catalog with AttNDims 0 is not an array.
        /// </summary>
        private static bool IsArray(Catalogs.V2.PgOrdinaryForeignTableAttribute attribute)
        {
            return attribute.DataTypeName.StartsWith('_') && (attribute.DataTypeSchema == "pg_catalog" || attribute.AttNDims > 0);
        }

        /// <summary>
        /// Strips the leading underscore of an array type, so _varchar becomes varchar. Only
        /// pg_catalog types then get their type modifier added through DataType.WithModifier.
        /// </summary>
        private static string GetDataType(Catalogs.V2.PgOrdinaryForeignTableAttribute attribute)
        {
            var baseName = IsArray(attribute) ? attribute.DataTypeName.Substring(1) : attribute.DataTypeName;
            return attribute.DataTypeSchema == "pg_catalog" ? DataType.WithModifier(baseName, attribute.AttTypMod) : baseName;
        }
    }
}
