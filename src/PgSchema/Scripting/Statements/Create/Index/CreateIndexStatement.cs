/*
 * Builds the script for an index as one statement node. It writes CREATE [UNIQUE] INDEX name ON
 * table with an optional USING access method and the key column list. Optional INCLUDE, TABLESPACE
 * and WHERE clauses follow in that order, then a terminator and the index comment. Column renders
 * both the key and the included columns, so expressions and operator classes are handled the same
 * way in both lists.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Index
{
    /// <summary>CREATE [UNIQUE] INDEX ... USING method (columns) INCLUDE (...) TABLESPACE ... WHERE ..., and its comment.</summary>
    public class CreateIndexStatement : Statement<IIndex>
    {
        private readonly ScriptingOptions scriptingOptions;

        public CreateIndexStatement(ScriptingOptions scriptingOptions)
        {
            this.scriptingOptions = scriptingOptions;
        }

        public override Node Build(IIndex index)
        {
            var nodes = new List<Node> { KeyWords.CREATE };
            if (index.IsUnique)
            {
                nodes.Add(KeyWords.UNIQUE);
            }
            nodes.Add(KeyWords.INDEX);
            // The index name is written unqualified while the table carries the schema; the
            // comment below qualifies the index name with that same schema.
            nodes.Add(new Node(NonTerminalType.INDEX_NAME, Nodes.Name(index.Name)));
            // USING and the method name are both null together when no access method is set.
            nodes.Add(new Node(NonTerminalType.INDEX_ON_TABLE,
                KeyWords.ON,
                Nodes.Name(index.SchemaName, index.TableName),
                string.IsNullOrEmpty(index.AccessMethod) ? null : (Node)KeyWords.USING,
                string.IsNullOrEmpty(index.AccessMethod) ? null : Nodes.Name(index.AccessMethod)));
            // A null column list is treated as empty and still writes the parentheses.
            nodes.Add(new Node(NonTerminalType.INDEX_COLUMNS,
                new Node[] { "(" }
                    .Concat(Nodes.CommaSeparated((index.Columns ?? new List<IColumnName>()).Select(Column)))
                    .Concat(new Node[] { ")" })));
            // INCLUDE is only written when at least one included column exists.
            if (index.IncludedColumns != null && index.IncludedColumns.Count > 0)
            {
                nodes.Add(new Node(NonTerminalType.INDEX_INCLUDE,
                    new Node[] { KeyWords.INCLUDE, "(" }
                        .Concat(Nodes.CommaSeparated(index.IncludedColumns.Select(Column)))
                        .Concat(new Node[] { ")" })));
            }
            if (!string.IsNullOrEmpty(index.TableSpace))
            {
                nodes.Add(new Node(NonTerminalType.INDEX_TABLESPACE, KeyWords.TABLESPACE, Nodes.Name(index.TableSpace)));
            }
            if (!string.IsNullOrEmpty(index.Predicate))
            {
                // The predicate is raw text written right after WHERE.
                nodes.Add(new Node(NonTerminalType.INDEX_PREDICATE, "WHERE", index.Predicate));
            }
            nodes.Add(Nodes.Terminator());
            nodes.Add(Nodes.Comment("INDEX", Nodes.Name(index.SchemaName, index.Name), index.Comment));

            return new Node(NonTerminalType.STATEMENT, nodes);
        }

        private static Node Column(IColumnName column)
        {
            // Expression columns are wrapped in parentheses and returned as they are.
            if (column.IsExpression)
            {
                return new Node(NonTerminalType.EXPRESSION, "(", column.Expression, ")");
            }
            if (string.IsNullOrEmpty(column.OperatorClassName))
            {
                return Nodes.Name(column.Name);
            }
            // A plain column with an operator class gives the column name followed by the class
            // name, for example code text_pattern_ops.
            return new Node(NonTerminalType.COLUMN, Nodes.Name(column.Name), Nodes.Name(column.OperatorClassName));
        }
    }
}
