/*
 * Builds a Table model from one ordinary-table catalog row plus per-table row lists keyed by Oid:
 * attributes, inheritance links, check, unique and foreign-key constraints, and the names of the
 * columns that foreign keys point at. CreateTable first orders the attributes by attribute number
 * and indexes their names. Every key array (partition, primary key, constraint and foreign-key
 * columns) is then turned into column names through ColumnNames. One-letter catalog codes for
 * partitioning, foreign-key actions and match types are translated through static lookup tables
 * with fixed fallbacks, and a null dictionary or missing Oid yields empty lists rather than an
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Catalogs;
using Utils;

namespace DatabaseObjects.Postgres
{
    public class TableMaker
    {
        /// <summary>
        /// Translates the one-letter foreign-key action codes into their SQL spelling; CreateTable
        /// shows a code missing from this table as NO ACTION.
        /// </summary>
        private static readonly Dictionary<char, string> FkActions = new Dictionary<char, string>
        {
            { 'a', "NO ACTION" },
            { 'r', "RESTRICT" },
            { 'c', "CASCADE" },
            { 'n', "SET NULL" },
            { 'd', "SET DEFAULT" },
        };

        /// <summary>
        /// Foreign-key match-type codes; CreateTable shows an unknown code as SIMPLE.
        /// </summary>
        private static readonly Dictionary<char, string> MatchTypes = new Dictionary<char, string>
        {
            { 'f', "FULL" },
            { 'p', "PARTIAL" },
            { 's', "SIMPLE" },
        };

        /// <summary>
        /// Partition strategy codes; a table whose code isn't listed gets a null PartitionStrategy.
        /// </summary>
        private static readonly Dictionary<char, string> PartitionStrategies = new Dictionary<char, string>
        {
            { 'r', "RANGE" },
            { 'l', "LIST" },
            { 'h', "HASH" },
        };

        /// <summary>
        /// Every dictionary argument is keyed by the owning relation's Oid and may be null or lack
        /// this table, but the table row itself must not be null because its Oid is read at once.
        /// </summary>
        public ITable CreateTable(Dictionary<Oid, List<PgInheritance>> inheritances,
            Dictionary<Oid, List<Catalogs.V2.PgOrdinaryTableAttribute>> attributes,
            Dictionary<Oid, List<PgConstraint>> checkConstraints,
            Dictionary<Oid, List<PgConstraint>> uniqueConstraints,
            Dictionary<Oid, List<PgConstraint>> fkConstraints,
            Dictionary<Oid, List<PgFkReferencedColumn>> fkReferencedColumns,
            Catalogs.V2.PgClassOrdinaryTable table)
        {
            // Sorting by attribute number puts Columns in table position order; columnNames then
            // maps each attnum to its name for resolving key arrays, and ToDictionary throws if
            // two attributes share a number.
            var pgAttributes = Rows(attributes, table.Oid).OrderBy(a => a.AttNum).ToList();
            var columnNames = pgAttributes.ToDictionary(a => a.AttNum, a => a.AttName);

            // A null RelOptions becomes an empty list, Unlogged is true only for persistence code
            // 'u', and parent tables are ordered by InhSeqNo.
            var result = new Table
            {
                Oid = table.Oid.Value,
                Name = table.RelName,
                SchemaName = table.RelNamespace,
                Owner = table.RelOwner,
                Tablespace = table.RelTablespace,
                Comment = table.Comment,
                Unlogged = table.RelPersistence == 'u',
                Columns = pgAttributes.Select(a => CreateColumn(table, a)).ToList(),
                ParentTables = Rows(inheritances, table.Oid)
                    .OrderBy(i => i.InhSeqNo)
                    .Select(i => new DatabaseObjectName { Name = i.ParentName, SchemaName = i.ParentSchemaName })
                    .ToList(),
                PartitionStrategy = PartitionStrategies.TryGetValue(table.PartitionedBy, out var strategy) ? strategy : null,
                PartitionColumns = ColumnNames(table.PartitioningColumns, columnNames),
                PartitionBound = table.PartitionBound,
                StorageParameters = (table.RelOptions ?? new string[0]).ToList(),
                ClusteredOnIndex = table.ClusteredOnIndex,
                RowLevelSecurity = table.RelRowSecurity,
                ForceRowLevelSecurity = table.RelForceRowSecurity,
                ReplicaIdentity = table.RelReplIdent,
                Privileges = FactoryUtils.CreatePrivileges(table.RelAcl)
            };

            // With no primary key name, PrimaryKey is left at its default; otherwise its columns
            // are resolved through the same columnNames map.
            if (!string.IsNullOrEmpty(table.PrimaryKeyName))
            {
                result.PrimaryKey = new PrimaryKeyConstraint
                {
                    Name = table.PrimaryKeyName,
                    SchemaName = table.RelNamespace,
                    Columns = ColumnNames(table.PrimaryKeyCols, columnNames),
                    Deferrable = table.PrimaryKeyDeferrable,
                    InitiallyDeferred = table.PrimaryKeyDeferred,
                    IndexStorageParameters = (table.PrimaryKeyOptions ?? new string[0]).ToList()
                };
            }

            // NULLS NOT DISTINCT is found by searching the constraint's source text, so a null
            // ConSrc gives false.
            result.UniqueConstraints = LocalConstraints(uniqueConstraints, table, columnNames, c => new UniqueConstraint
            {
                Deferrable = c.ConDeferrable,
                InitiallyDeferred = c.ConDeferred,
                IndexTablespace = c.IndTablespace,
                NullsNotDistinct = (c.ConSrc ?? string.Empty).Contains("NULLS NOT DISTINCT")
            }).ToList<IUniqueConstraint>();

            result.CheckConstraints = LocalConstraints(checkConstraints, table, columnNames, c => new CheckConstraint
            {
                Expression = CheckExpression(c.ConSrc),
                NoInherit = c.ConNoInherit,
                Validated = c.ConValidated
            }).ToList<ICheckConstraint>();

            // Referenced column numbers belong to the other table, so they are resolved against
            // that table's rows (ConFRelId) rather than columnNames. Grouping by AttNum keeps the
            // first name and avoids a ToDictionary failure on repeated rows. For ConFKey {1, 3}
            // with referenced rows 1 id and 3 code, ReferencedColumns is [id, code].
            result.ForeignKeys = LocalConstraints(fkConstraints, table, columnNames, c => new ForeignKeyConstraint
            {
                Deferrable = c.ConDeferrable,
                InitiallyDeferred = c.ConDeferred,
                ReferencedTableName = c.ReferencedTableName,
                ReferencedTableSchema = c.ReferencedTableSchema,
                ReferencedColumns = ColumnNames(c.ConFKey, Rows(fkReferencedColumns, c.ConFRelId)
                    .GroupBy(r => r.AttNum)
                    .ToDictionary(g => g.Key, g => g.First().AttName)),
                OnUpdate = FkActions.TryGetValue(c.ConFUpdType, out var onUpdate) ? onUpdate : "NO ACTION",
                OnDelete = FkActions.TryGetValue(c.ConFDelType, out var onDelete) ? onDelete : "NO ACTION",
                MatchType = MatchTypes.TryGetValue(c.ConFMatchType, out var matchType) ? matchType : "SIMPLE",
                Validated = c.ConValidated
            }).ToList<IForeignKeyConstraint>();

            return result;
        }

        /// <summary>
        /// Array types are recognised by a leading underscore: '_int4' gives base type 'int4',
        /// IsArray true and a FullDataType ending in '[]'. Only pg_catalog types get modifier text
        /// and length, precision and scale from DataType; others keep the bare name and null sizes.
        /// When AttGenerated is 's', ColumnDefault becomes GeneratedExpression and Default is null,
        /// so the two are never both set.
        /// </summary>
        private static IColumn CreateColumn(Catalogs.V2.PgClassOrdinaryTable table, Catalogs.V2.PgOrdinaryTableAttribute attribute)
        {
            var isArray = (attribute.DataTypeName ?? string.Empty).StartsWith("_");
            var baseType = isArray ? attribute.DataTypeName.Substring(1) : attribute.DataTypeName;
            var isBuiltIn = attribute.DataTypeSchema == "pg_catalog";
            return new Column
            {
                Name = attribute.AttName,
                SchemaName = table.RelNamespace,
                Position = attribute.AttNum,
                DataType = attribute.DataTypeName,
                DataTypeSchema = attribute.DataTypeSchema,
                FullDataType = (isBuiltIn ? DataType.WithModifier(baseType, attribute.AttTypMod) : baseType) + (isArray ? "[]" : string.Empty),
                IsArray = isArray,
                MaxLength = isBuiltIn ? DataType.MaxLength(baseType, attribute.AttTypMod) : null,
                Precision = isBuiltIn ? DataType.Precision(baseType, attribute.AttTypMod) : null,
                Scale = isBuiltIn ? DataType.Scale(baseType, attribute.AttTypMod) : null,
                Collation = attribute.CollationName == "default" ? null : attribute.CollationName,
                CollationSchema = attribute.CollationName == "default" ? null : attribute.CollationSchema,
                NotNull = attribute.AttNotNull,
                IsSerial = IsSerialDefault(table, attribute, baseType, isArray),
                Identity = attribute.AttIdentity == 'a' ? "ALWAYS" : attribute.AttIdentity == 'd' ? "BY DEFAULT" : null,
                GeneratedExpression = attribute.AttGenerated == 's' ? attribute.ColumnDefault : null,
                Default = attribute.AttGenerated == 's' ? null : attribute.ColumnDefault,
                IsLocal = attribute.AttIsLocal,
                InheritanceCount = attribute.AttInhCount,
                Storage = attribute.AttStorage,
                StatisticsTarget = attribute.AttStatTarget,
                Comment = attribute.Comment,
                Privileges = FactoryUtils.CreatePrivileges(attribute.AttAcl)
            };
        }

        /// <summary>
        /// True only for a local, non-array int2, int4 or int8 column from pg_catalog, with no
        /// identity (code '\0' or ' ') and a default that calls nextval on a sequence named
        /// table_column_seq in the table's own schema.
        /// </summary>
        private static bool IsSerialDefault(Catalogs.V2.PgClassOrdinaryTable table, Catalogs.V2.PgOrdinaryTableAttribute attribute, string baseType, bool isArray)
        {
            if (isArray || attribute.DataTypeSchema != "pg_catalog" || !(baseType == "int2" || baseType == "int4" || baseType == "int8")
                || !attribute.AttIsLocal || attribute.AttIdentity != '\0' && attribute.AttIdentity != ' ' || string.IsNullOrEmpty(attribute.ColumnDefault))
            {
                return false;
            }

            // The whole default must be exactly one nextval call on a regclass literal; any other
            // expression is not treated as serial.
            var match = Regex.Match(attribute.ColumnDefault, @"^nextval\('(.+)'::regclass\)$");
            if (!match.Success)
            {
                return false;
            }

            // Doubled single quotes are undone, then the name is split into identifiers: either a
            // double-quoted part with doubled inner quotes, or a run without dots or quotes. For
            // example, 'public.orders_id_seq' gives [public, orders_id_seq].
            var sequenceName = match.Groups[1].Value.Replace("''", "'");
            var parts = Regex.Matches(sequenceName, "\"((?:[^\"]|\"\")*)\"|([^.\"]+)")
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value.Replace("\"\"", "\"") : m.Groups[2].Value)
                .ToList();
            // An unqualified name counts as being in the table's schema; with more than two parts,
            // the second-to-last part is taken as the schema.
            var schema = parts.Count > 1 ? parts[parts.Count - 2] : table.RelNamespace;

            // Continuing the example, column id of table orders in schema public matches because
            // the last part equals orders_id_seq; names are compared exactly, with no case
            // folding.
            return schema == table.RelNamespace && parts.Count > 0 && parts.Last() == table.RelName + "_" + attribute.AttName + "_seq";
        }

        /// <summary>
        /// Reduces a stored check definition to its condition. 'CHECK ((price &gt; 0)) NOT VALID'
        /// loses ' NOT VALID', then 'CHECK ', then one outer pair of parentheses, leaving '(price
        /// &gt; 0)'. Because NOT VALID is tested before NO INHERIT, a definition ending in both in
        /// that order loses both. A null definition yields an empty string.
        /// </summary>
        private static string CheckExpression(string definition)
        {
            var expression = (definition ?? string.Empty).Trim();
            if (expression.EndsWith(" NOT VALID"))
            {
                expression = expression.Substring(0, expression.Length - " NOT VALID".Length);
            }
            if (expression.EndsWith(" NO INHERIT"))
            {
                expression = expression.Substring(0, expression.Length - " NO INHERIT".Length);
            }
            if (expression.StartsWith("CHECK "))
            {
                expression = expression.Substring("CHECK ".Length).Trim();
            }
            if (expression.StartsWith("(") && expression.EndsWith(")"))
            {
                expression = expression.Substring(1, expression.Length - 2);
            }
            return expression;
        }

        /// <summary>The table's own constraints of one kind, by name: make gives each its own fields, and the oid, name, schema and columns every constraint has are added.</summary>
        private static IEnumerable<T> LocalConstraints<T>(Dictionary<Oid, List<PgConstraint>> rows, Catalogs.V2.PgClassOrdinaryTable table,
            Dictionary<short, string> columnNames, Func<PgConstraint, T> make) where T : TableConstraint
        {
            // Inherited constraints (ConIsLocal false) are left out, and the rest are sorted by
            // name so the output doesn't depend on read order. The common fields are set after
            // make runs and overwrite anything make put there. The sequence is lazy, and
            // CreateTable materialises it at once.
            return Rows(rows, table.Oid)
                .Where(c => c.ConIsLocal)
                .OrderBy(c => c.ConName)
                .Select(c =>
                {
                    var constraint = make(c);
                    constraint.Oid = c.Oid.Value;
                    constraint.Name = c.ConName;
                    constraint.SchemaName = table.RelNamespace;
                    constraint.Columns = ColumnNames(c.ConKey, columnNames);
                    return constraint;
                });
        }

        /// <summary>
        /// Keeps array order; a null array gives an empty list and an unknown number is dropped, so
        /// {2, 5} against {1: id, 2: name} yields [name].
        /// </summary>
        private static List<string> ColumnNames(short[] attNums, Dictionary<short, string> columnNames)
        {
            return (attNums ?? new short[0])
                .Select(n => columnNames.TryGetValue(n, out var name) ? name : null)
                .Where(n => n != null)
                .ToList();
        }

        /// <summary>
        /// A null dictionary or a missing key yields an empty sequence.
        /// </summary>
        private static IEnumerable<T> Rows<T>(Dictionary<Oid, List<T>> rows, Oid key)
        {
            return rows != null && rows.TryGetValue(key, out var list) ? list : Enumerable.Empty<T>();
        }
    }
}
