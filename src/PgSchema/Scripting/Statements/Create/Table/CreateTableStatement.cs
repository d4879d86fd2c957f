/*
 * Scripts a full table. Build runs CreateTable for the CREATE TABLE statement, then adds follow-up
 * statements in a fixed order: unvalidated constraints, owner, comments, privileges, CLUSTER ON,
 * row level security and replica identity. CreateTable yields its clauses lazily and uses
 * isPartition to choose between PARTITION OF the first parent and a full column list. Validated
 * check and foreign key constraints go inline, while unvalidated ones become ALTER TABLE ... ADD
 * statements after the table. The static helpers each return the tokens of one clause or
 * constraint.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Table
{
    /// <summary>CREATE TABLE with its columns, constraints, parents and partitioning, then its owner, comments, privileges and row level security.</summary>
    public class CreateTableStatement : Statement<ITable>
    {
        public CreateTableStatement(ScriptingOptions scriptingOptions)
        {
            ScriptingOptions = scriptingOptions;
        }

        /// <summary>
        /// Public and settable, so the options used for owner scripting can be changed between
        /// Build calls.
        /// </summary>
        public ScriptingOptions ScriptingOptions { get; set; }

        public override Node Build(ITable table)
        {
            var name = Nodes.Name(table.SchemaName, table.Name);
            // A table counts as a partition only when it has a partition bound and at least one
            // parent. A bound with no parents scripts as an ordinary table.
            var isPartition = !string.IsNullOrEmpty(table.PartitionBound) && table.ParentTables.Count > 0;

            // The ALTER statements that follow all refer to the table by name, so they are placed
            // after the CREATE_TABLE node.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.CREATE_TABLE, CreateTable(table, isPartition)),
                NotValidConstraints(table, name),
                Nodes.Owner("TABLE", name, table.Owner, ScriptingOptions),
                Nodes.Comment("TABLE", name, table.Comment),
                ColumnComments(table),
                Privileges(table, name),
                ClusterOn(table, name),
                RowLevelSecurity(table, name),
                ReplicaIdentity(table, name));
        }

        private IEnumerable<Node> CreateTable(ITable table, bool isPartition)
        {
            yield return new Node(NonTerminalType.CREATE_KEYWORD, KeyWords.CREATE, table.Unlogged ? new Node("UNLOGGED") : null, KeyWords.TABLE);
            yield return new Node(NonTerminalType.TABLE_NAME, Nodes.Name(table.SchemaName, table.Name));

            // A partition names only the first parent in PARTITION OF.
            if (isPartition)
            {
                yield return new Node("PARTITION");
                yield return KeyWords.OF;
                yield return Nodes.Name(table.ParentTables[0].SchemaName, table.ParentTables[0].Name);
            }

            var definition = new List<Node>();
            // Columns and the primary key are written only for non-partitions, and only columns
            // with IsLocal set are listed.
            if (!isPartition)
            {
                definition.AddRange(table.Columns.Where(c => c.IsLocal).Select(Column));
                if (table.PrimaryKey != null)
                {
                    definition.Add(Constraint(table.PrimaryKey, PrimaryKey(table.PrimaryKey)));
                }
            }
            // Unique constraints always go inline. Check and foreign key constraints go inline
            // only when validated; NotValidConstraints scripts the rest.
            definition.AddRange(table.UniqueConstraints.Select(c => Constraint(c, Unique(c, table))));
            definition.AddRange(table.CheckConstraints.Where(c => c.Validated).Select(c => Constraint(c, Check(c))));
            definition.AddRange(table.ForeignKeys.Where(c => c.Validated).Select(c => Constraint(c, ForeignKey(c))));

            // A non-partition always gets parentheses, even an empty () when it has no
            // definitions. A partition gets them only when it has unique, validated check or
            // validated foreign key constraints.
            if (!isPartition || definition.Count > 0)
            {
                yield return new Node(NonTerminalType.TABLE_DEFINITION_OPEN_PARENTHESIS, new Node("("));
                for (var i = 0; i < definition.Count; i++)
                {
                    // A comma is appended to the children of every definition but the last; three
                    // definitions get commas after the first two. The definition nodes are built
                    // fresh above, so the change touches nothing else.
                    if (i < definition.Count - 1)
                    {
                        definition[i].Children.Add(new Node(","));
                    }
                    yield return definition[i];
                }
                yield return new Node(NonTerminalType.TABLE_DEFINITION_CLOSE_PARENTHESIS, new Node(")"));
            }

            // For a partition the bound text is written verbatim after the list; otherwise any
            // parents become an INHERITS clause.
            if (isPartition)
            {
                yield return new Node(table.PartitionBound);
            }
            else if (table.ParentTables.Count > 0)
            {
                yield return new Node(NonTerminalType.TABLE_PARENT_TABLES, new Node[] { KeyWords.INHERITS, "(" }
                    .Concat(Nodes.CommaSeparated(table.ParentTables.Select(p => Nodes.Name(p.SchemaName, p.Name))))
                    .Concat(new Node[] { ")" }));
            }

            // PARTITION BY does not depend on isPartition, so a partition that is itself
            // partitioned gets both its bound and its own PARTITION BY.
            if (!string.IsNullOrEmpty(table.PartitionStrategy))
            {
                yield return new Node(NonTerminalType.TABLE_PARTITION_BY, new Node[] { "PARTITION", KeyWords.BY, table.PartitionStrategy, "(" }
                    .Concat(Nodes.CommaSeparated(table.PartitionColumns.Select(c => Nodes.Name(c))))
                    .Concat(new Node[] { ")" }));
            }

            // Each storage parameter is written verbatim as one node inside WITH (...).
            if (table.StorageParameters.Count > 0)
            {
                yield return new Node(NonTerminalType.TABLE_STORAGE_PARAMETERS, new Node[] { KeyWords.WITH, "(" }
                    .Concat(Nodes.CommaSeparated(table.StorageParameters.Select(p => new Node(p))))
                    .Concat(new Node[] { ")" }));
            }

            // An empty tablespace or pg_default is never written.
            if (!string.IsNullOrEmpty(table.Tablespace) && table.Tablespace != "pg_default")
            {
                yield return new Node(NonTerminalType.TABLE_TABLESPACE, KeyWords.TABLESPACE, Nodes.Name(table.Tablespace));
            }

            yield return Nodes.Terminator();
        }

        /// <summary>
        /// Column clauses come in the order name, type, COLLATE, identity, generated expression and
        /// DEFAULT. NULL or NOT NULL comes last and is always written.
        /// </summary>
        private static Node Column(IColumn column)
        {
            var nodes = new List<Node> { Nodes.Name(column.Name), new Node(NonTerminalType.COLUMN_DATATYPE, new Node(DataType(column))) };
            if (!string.IsNullOrEmpty(column.Collation))
            {
                nodes.Add(KeyWords.COLLATE);
                nodes.Add(Nodes.Name(column.CollationSchema, column.Collation));
            }
            if (!string.IsNullOrEmpty(column.Identity))
            {
                // The Identity text sits between GENERATED and AS IDENTITY, so a value of ALWAYS
                // gives GENERATED ALWAYS AS IDENTITY.
                nodes.AddRange(new Node[] { "GENERATED", column.Identity, KeyWords.AS, "IDENTITY" });
            }
            if (!string.IsNullOrEmpty(column.GeneratedExpression))
            {
                nodes.Add(new Node(NonTerminalType.EXPRESSION, "GENERATED", "ALWAYS", KeyWords.AS, "(", column.GeneratedExpression, ")", "STORED"));
            }
            // Serial columns get no DEFAULT clause; their serial type name is written instead by
            // DataType.
            if (!string.IsNullOrEmpty(column.Default) && !column.IsSerial)
            {
                nodes.Add(new Node(NonTerminalType.DEFAULT, KeyWords.DEFAULT, column.Default));
            }
            nodes.Add(new Node(NonTerminalType.COLUMN_NULL, column.NotNull ? "NOT NULL" : "NULL"));
            return new Node(NonTerminalType.TABLE_COLUMN, nodes);
        }

        /// <summary>
        /// Serial columns map int8 to bigserial, int2 to smallserial and any other type to serial.
        /// pg_catalog types use FullDataType as is, and other types are qualified with their
        /// schema.
        /// </summary>
        private static string DataType(IColumn column)
        {
            if (column.IsSerial)
            {
                return column.DataType == "int8" ? "bigserial" : column.DataType == "int2" ? "smallserial" : "serial";
            }
            if (column.DataTypeSchema == "pg_catalog")
            {
                return column.FullDataType;
            }
            // For arrays, the first character of the stored type name is dropped before [] is
            // added. For example, array type _mood in schema s becomes Nodes.Name("s",
            // "mood").Value + "[]".
            return Nodes.Name(column.DataTypeSchema, column.IsArray ? column.DataType.Substring(1) : column.DataType).Value
                + (column.IsArray ? "[]" : string.Empty);
        }

        /// <summary>
        /// Prefixes a constraint body with CONSTRAINT and the constraint's name. Both the inline
        /// constraints and the ALTER TABLE ADD statements use it.
        /// </summary>
        private static Node Constraint(IConstraint constraint, IEnumerable<Node> definition)
        {
            return new Node(NonTerminalType.TABLE_CONSTRAINT, new Node[] { KeyWords.CONSTRAINT, Nodes.Name(constraint.Name) }.Concat(definition));
        }

        private static IEnumerable<Node> ColumnList(IEnumerable<string> columns)
        {
            return new Node[] { "(" }.Concat(Nodes.CommaSeparated(columns.Select(c => Nodes.Name(c)))).Concat(new Node[] { ")" });
        }

        /// <summary>
        /// Non-deferrable constraints add nothing. Deferrable ones always state INITIALLY DEFERRED
        /// or INITIALLY IMMEDIATE.
        /// </summary>
        private static IEnumerable<Node> Deferrability(IConstraint constraint)
        {
            if (!constraint.Deferrable)
            {
                return Enumerable.Empty<Node>();
            }
            return new Node[] { KeyWords.DEFERRABLE, KeyWords.INITIALLY, constraint.InitiallyDeferred ? "DEFERRED" : "IMMEDIATE" };
        }

        private static IEnumerable<Node> PrimaryKey(IPrimaryKeyConstraint constraint)
        {
            var nodes = new List<Node> { KeyWords.PRIMARY, KeyWords.KEY };
            nodes.AddRange(ColumnList(constraint.Columns));
            // Index storage parameters are written as WITH (...) after the column list, only when
            // there are any.
            if (constraint.IndexStorageParameters.Count > 0)
            {
                nodes.Add(KeyWords.WITH);
                nodes.Add("(");
                nodes.AddRange(Nodes.CommaSeparated(constraint.IndexStorageParameters.Select(p => new Node(p))));
                nodes.Add(")");
            }
            nodes.AddRange(Deferrability(constraint));
            return nodes;
        }

        private static IEnumerable<Node> Unique(IUniqueConstraint constraint, ITable table)
        {
            var nodes = new List<Node> { KeyWords.UNIQUE };
            // NULLS NOT DISTINCT goes between UNIQUE and the column list.
            if (constraint.NullsNotDistinct)
            {
                nodes.Add("NULLS NOT DISTINCT");
            }
            nodes.AddRange(ColumnList(constraint.Columns));
            // USING INDEX TABLESPACE is written only when the index tablespace is set and differs
            // from the table's tablespace text.
            if (!string.IsNullOrEmpty(constraint.IndexTablespace) && constraint.IndexTablespace != table.Tablespace)
            {
                nodes.Add(KeyWords.USING);
                nodes.Add(KeyWords.INDEX);
                nodes.Add(KeyWords.TABLESPACE);
                nodes.Add(Nodes.Name(constraint.IndexTablespace));
            }
            nodes.AddRange(Deferrability(constraint));
            return nodes;
        }

        private static IEnumerable<Node> Check(ICheckConstraint constraint)
        {
            var nodes = new List<Node> { KeyWords.CHECK, "(", constraint.Expression, ")" };
            if (constraint.NoInherit)
            {
                nodes.Add("NO INHERIT");
            }
            // Unvalidated checks reach this point only through NotValidConstraints, which is where
            // NOT VALID gets added.
            if (!constraint.Validated)
            {
                nodes.Add("NOT VALID");
            }
            return nodes;
        }

        private static IEnumerable<Node> ForeignKey(IForeignKeyConstraint constraint)
        {
            var nodes = new List<Node> { KeyWords.FOREIGN, KeyWords.KEY };
            nodes.AddRange(ColumnList(constraint.Columns));
            nodes.Add(KeyWords.REFERENCES);
            nodes.Add(Nodes.Name(constraint.ReferencedTableSchema, constraint.ReferencedTableName));
            nodes.AddRange(ColumnList(constraint.ReferencedColumns));
            // Only MATCH FULL is written; any other match type adds nothing.
            if (constraint.MatchType == "FULL")
            {
                nodes.Add("MATCH FULL");
            }
            // ON UPDATE and ON DELETE are written only when the action differs from NO ACTION. For
            // example, OnDelete CASCADE adds ON DELETE CASCADE, while OnUpdate NO ACTION adds
            // nothing.
            if (constraint.OnUpdate != "NO ACTION")
            {
                nodes.Add(KeyWords.ON);
                nodes.Add(KeyWords.UPDATE);
                nodes.Add(constraint.OnUpdate);
            }
            if (constraint.OnDelete != "NO ACTION")
            {
                nodes.Add(KeyWords.ON);
                nodes.Add(KeyWords.DELETE);
                nodes.Add(constraint.OnDelete);
            }
            nodes.AddRange(Deferrability(constraint));
            if (!constraint.Validated)
            {
                nodes.Add("NOT VALID");
            }
            return nodes;
        }

        private static Node NotValidConstraints(ITable table, Node name)
        {
            // Check constraints come before foreign keys, each as its own ALTER TABLE name ADD
            // CONSTRAINT ... NOT VALID statement. With none, the method returns null.
            var constraints = table.CheckConstraints.Where(c => !c.Validated).Select(c => Constraint(c, Check(c)))
                .Concat(table.ForeignKeys.Where(c => !c.Validated).Select(c => Constraint(c, ForeignKey(c))))
                .Select(c => new Node(NonTerminalType.ALTER, KeyWords.ALTER, KeyWords.TABLE, name, KeyWords.ADD, c, Nodes.Terminator()))
                .ToList();
            return constraints.Count == 0 ? null : new Node(NonTerminalType.ALTER, constraints);
        }

        private static Node ColumnComments(ITable table)
        {
            // Comments are collected for every column, not only local ones, with targets built as
            // the qualified table name text, a dot and the quoted column name. Null results from
            // Nodes.Comment are dropped.
            var comments = table.Columns
                .Select(c => Nodes.Comment("COLUMN", new Node(Nodes.Name(table.SchemaName, table.Name).Value + "." + Nodes.QuoteName(c.Name)), c.Comment, NonTerminalType.COLUMN_COMMENT))
                .Where(c => c != null)
                .ToList();
            return comments.Count == 0 ? null : new Node(NonTerminalType.COLUMN_COMMENTS, comments);
        }

        private static Node Privileges(ITable table, Node name)
        {
            var privileges = table.Privileges.ToList();
            // Column privileges become extra ACL entries after the table-level ones, with the
            // column added to each privilege name. For example, SELECT on column price becomes
            // "SELECT (" + QuoteName("price") + ")".
            privileges.AddRange(table.Columns.SelectMany(c => c.Privileges.Select(p => new ObjectAcl
            {
                Name = p.Name,
                SchemaName = p.SchemaName,
                Grantee = p.Grantee,
                Grantor = p.Grantor,
                Privileges = p.Privileges.Select(privilege => privilege + " (" + Nodes.QuoteName(c.Name) + ")").ToList()
            })));
            return Nodes.Privileges("TABLE", name, privileges, NonTerminalType.TABLE_PRIVILEGES, NonTerminalType.TABLE_PRIVILEGE);
        }

        private static Node ClusterOn(ITable table, Node name)
        {
            // CLUSTER ON is scripted only when the clustered index name matches the primary key or
            // a unique constraint. Any other index name gives null.
            var constraintIndexes = table.UniqueConstraints.Select(c => c.Name).ToList();
            if (table.PrimaryKey != null)
            {
                constraintIndexes.Add(table.PrimaryKey.Name);
            }
            if (string.IsNullOrEmpty(table.ClusteredOnIndex) || !constraintIndexes.Contains(table.ClusteredOnIndex))
            {
                return null;
            }
            return new Node(NonTerminalType.TABLE_CLUSTER_ON, KeyWords.ALTER, KeyWords.TABLE, name, "CLUSTER", KeyWords.ON, Nodes.Name(table.ClusteredOnIndex), Nodes.Terminator());
        }

        private static Node RowLevelSecurity(ITable table, Node name)
        {
            // ENABLE and FORCE ROW LEVEL SECURITY are independent, so either, both or neither
            // statement is produced.
            if (!table.RowLevelSecurity && !table.ForceRowLevelSecurity)
            {
                return null;
            }
            return new Node(NonTerminalType.ALTER,
                table.RowLevelSecurity ? new Node(NonTerminalType.ALTER, KeyWords.ALTER, KeyWords.TABLE, name, "ENABLE", "ROW", "LEVEL", "SECURITY", Nodes.Terminator()) : null,
                table.ForceRowLevelSecurity ? new Node(NonTerminalType.ALTER, KeyWords.ALTER, KeyWords.TABLE, name, "FORCE", "ROW", "LEVEL", "SECURITY", Nodes.Terminator()) : null);
        }

        private static Node ReplicaIdentity(ITable table, Node name)
        {
            // Replica identity code f gives FULL and n gives NOTHING; every other code produces no
            // statement.
            var identity = table.ReplicaIdentity == 'f' ? "FULL" : table.ReplicaIdentity == 'n' ? "NOTHING" : null;
            if (identity == null)
            {
                return null;
            }
            return new Node(NonTerminalType.ALTER, KeyWords.ALTER, KeyWords.TABLE, name, "REPLICA", "IDENTITY", identity, Nodes.Terminator());
        }
    }
}
