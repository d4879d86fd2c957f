/*
 * Scripts a foreign table as one CREATE FOREIGN TABLE statement, listing column definitions, check
 * constraints, inheritance and the server with its options. Owner, table comment, column comments
 * and privileges follow as separate statements, all grouped under one outer node. BuildColumn
 * renders each column, and GenericOptions.Build supplies the OPTIONS parts for both the table and
 * its columns.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.DataWrapper;

namespace Scripting.Statements.Create.Table
{
    /// <summary>CREATE FOREIGN TABLE with its columns, check constraints, parents and server, then owner, comments and privileges.</summary>
    public class CreateForeignTableStatement : Statement<IForeignTable>
    {
        private readonly ScriptingOptions scriptingOptions;

        public CreateForeignTableStatement(ScriptingOptions scriptingOptions)
        {
            // A null options argument is replaced with a new ScriptingOptions, so owner scripting
            // gets a non-null options object.
            this.scriptingOptions = scriptingOptions ?? new ScriptingOptions();
        }

        public override Node Build(IForeignTable obj)
        {
            var name = Nodes.Name(obj.SchemaName, obj.Name);

            // Columns come first and check constraints after them, all inside one comma-separated,
            // parenthesised list. Null lists count as empty.
            var definitions = (obj.Columns ?? new List<IForeignTableColumn>()).Select(BuildColumn)
                .Concat((obj.CheckConstraints ?? new List<IForeignTableCheckConstraint>()).Select(c =>
                    new Node(NonTerminalType.FOREIGN_TABLE_DEFINITION, KeyWords.CONSTRAINT, Nodes.Name(c.Name), c.Definition)))
                .ToList();

            var createNodes = new List<Node> { KeyWords.CREATE, KeyWords.FOREIGN, KeyWords.TABLE, name, "(" };
            createNodes.AddRange(Nodes.CommaSeparated(definitions));
            createNodes.Add(")");

            // INHERITS is added only when there is at least one parent table.
            if (obj.ParentTables != null && obj.ParentTables.Count > 0)
            {
                createNodes.Add(new Node(NonTerminalType.TABLE_PARENT_TABLES, new Node[] { KeyWords.INHERITS, "(" }
                    .Concat(Nodes.CommaSeparated(obj.ParentTables.Select(p => Nodes.Name(p.SchemaName, p.Name))))
                    .Concat(new Node[] { ")" })));
            }

            createNodes.Add(new Node(NonTerminalType.FOREIGN_TABLE_SERVER, KeyWords.SERVER, Nodes.Name(obj.ServerName), GenericOptions.Build(obj.Options)));
            createNodes.Add(Nodes.Terminator());

            // Every column is passed to Nodes.Comment, and entries returned as null are dropped;
            // the COLUMN_COMMENTS group is omitted when none remain. Each target is the qualified
            // table name text plus a dot and the quoted column name.
            var columnComments = (obj.Columns ?? new List<IForeignTableColumn>())
                .Select(c => Nodes.Comment(KeyWords.COLUMN.DisplayName, new Node(name.Value + "." + Nodes.QuoteName(c.Name)), c.Comment, NonTerminalType.COLUMN_COMMENT))
                .Where(c => c != null)
                .ToList();

            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.STATEMENT, createNodes),
                Nodes.Owner("FOREIGN TABLE", name, obj.Owner, scriptingOptions),
                Nodes.Comment("FOREIGN TABLE", name, obj.Comment),
                columnComments.Count == 0 ? null : new Node(NonTerminalType.COLUMN_COMMENTS, columnComments),
                Nodes.Privileges(KeyWords.TABLE.DisplayName, name, obj.Privileges));
        }

        private static Node BuildColumn(IForeignTableColumn column)
        {
            // A type schema, when present, qualifies the type through Nodes.Name, and arrays get
            // [] appended. For example, array type t in schema s becomes Nodes.Name("s",
            // "t").Value + "[]".
            var dataType = (string.IsNullOrEmpty(column.DataTypeSchema) ? column.DataType : Nodes.Name(column.DataTypeSchema, column.DataType).Value)
                + (column.IsArray ? "[]" : string.Empty);

            return new Node(NonTerminalType.FOREIGN_TABLE_DEFINITION,
                Nodes.Name(column.Name),
                new Node(NonTerminalType.COLUMN_DATATYPE, new Node(dataType)),
                GenericOptions.Build(column.Options),
                string.IsNullOrEmpty(column.Collation) ? null : new Node(NonTerminalType.COLUMN, KeyWords.COLLATE, Nodes.Name(column.CollationSchema, column.Collation)),
                column.NotNull ? new Node(NonTerminalType.COLUMN_NULL, KeyWords.NOT, KeyWords.NULL) : null,
                column.Default == null ? null : new Node(NonTerminalType.COLUMN, KeyWords.DEFAULT, column.Default));
        }
    }
}
