using System.Collections.Generic;
using System.Linq;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class ForeignTableMaker
    {
        private static readonly Dictionary<int, string> IntervalRanges = new Dictionary<int, string>
        {
            { 1 << 2, "YEAR" },
            { 1 << 1, "MONTH" },
            { 1 << 3, "DAY" },
            { 1 << 10, "HOUR" },
            { 1 << 11, "MINUTE" },
            { 1 << 12, "SECOND" },
            { (1 << 2) | (1 << 1), "YEAR TO MONTH" },
            { (1 << 3) | (1 << 10), "DAY TO HOUR" },
            { (1 << 3) | (1 << 10) | (1 << 11), "DAY TO MINUTE" },
            { (1 << 3) | (1 << 10) | (1 << 11) | (1 << 12), "DAY TO SECOND" },
            { (1 << 10) | (1 << 11), "HOUR TO MINUTE" },
            { (1 << 10) | (1 << 11) | (1 << 12), "HOUR TO SECOND" },
            { (1 << 11) | (1 << 12), "MINUTE TO SECOND" },
        };

        public IForeignTable Create(Catalogs.V2.PgForeignTable pgForeignTable,
            IDictionary<Catalogs.Oid, List<Catalogs.V2.PgOrdinaryForeignTableAttribute>> pgForeignTableAttributes,
            IDictionary<Catalogs.Oid, List<Catalogs.PgForeignTableInheritance>> pgForeignTableInheritances,
            IDictionary<Catalogs.Oid, List<Catalogs.PgConstraint>> pgCheckConstraints)
        {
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

        private static bool HasCollation(Catalogs.V2.PgOrdinaryForeignTableAttribute attribute)
        {
            return !string.IsNullOrEmpty(attribute.CollationName) && !(attribute.CollationName == "default" && attribute.CollationSchema == "pg_catalog");
        }

        private static bool IsArray(Catalogs.V2.PgOrdinaryForeignTableAttribute attribute)
        {
            return attribute.DataTypeName.StartsWith('_') && (attribute.DataTypeSchema == "pg_catalog" || attribute.AttNDims > 0);
        }

        private static string GetDataType(Catalogs.V2.PgOrdinaryForeignTableAttribute attribute)
        {
            var typeName = attribute.DataTypeName;
            var baseName = IsArray(attribute) ? typeName.Substring(1) : typeName;

            if (attribute.DataTypeSchema != "pg_catalog")
            {
                return baseName;
            }

            var typmod = attribute.AttTypMod;
            var commonName = DataType.GetDataTypeCommonName(baseName);

            if (typmod < 0)
            {
                return (baseName == "bpchar" ? "bpchar" : commonName);
            }

            switch (baseName)
            {
                case "varchar":
                case "bpchar":
                    return $"{commonName}({typmod - 4})";
                case "numeric":
                    var precision = ((typmod - 4) >> 16) & 0xffff;
                    var scale = (((typmod - 4) & 0x7ff) ^ 1024) - 1024;
                    return $"numeric({precision},{scale})";
                case "bit":
                case "varbit":
                    return $"{commonName}({typmod})";
                case "timestamp":
                case "timestamptz":
                case "time":
                case "timetz":
                    var space = commonName.IndexOf(' ');
                    return $"{commonName.Substring(0, space)}({typmod}){commonName.Substring(space)}";
                case "interval":
                    var range = (typmod >> 16) & 0x7fff;
                    var intervalPrecision = typmod & 0xffff;
                    var text = "interval";
                    if (range != 0x7fff && IntervalRanges.TryGetValue(range, out var rangeText))
                    {
                        text += " " + rangeText;
                    }
                    if (intervalPrecision != 0xffff)
                    {
                        text += $"({intervalPrecision})";
                    }
                    return text;
                default:
                    return commonName;
            }
        }
    }
}
