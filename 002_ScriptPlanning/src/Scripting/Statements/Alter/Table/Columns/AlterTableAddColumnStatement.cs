using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>
    /// ALTER TABLE ... ADD COLUMN definition, ADD COLUMN ..., then the new columns' comments;
    /// the column definitions and comments are the ones CREATE TABLE writes.
    /// </summary>
    public class AlterTableAddColumnStatement : Statement<AddColumnDifference>
    {
        public override Node Build(AddColumnDifference difference)
        {
            var createTable = new CreateTableStatement(new ScriptingOptions { IgnoreOwner = true }).Build(new DatabaseObjects.Postgres.Table
            {
                Name = difference.Name,
                SchemaName = difference.SchemaName,
                Columns = difference.ColumnsToAdd
            });

            var columns = Find(createTable, NonTerminalType.TABLE_COLUMN).ToList();
            var nodes = new List<Node> { KeyWords.ALTER, KeyWords.TABLE, new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)) };
            for (var i = 0; i < columns.Count; i++)
            {
                var definition = columns[i].Children.Where(c => c.IsNonTerminal || c.Value != ",").ToList();
                nodes.Add(new Node(NonTerminalType.COLUMN, new Node[] { KeyWords.ADD, KeyWords.COLUMN }.Concat(definition)));
                if (i < columns.Count - 1)
                {
                    nodes.Add(new Node(","));
                }
            }
            nodes.Add(Nodes.Terminator());
            nodes.AddRange(Find(createTable, NonTerminalType.COLUMN_COMMENTS));

            return new Node(NonTerminalType.STATEMENT, nodes);
        }

        private static IEnumerable<Node> Find(Node node, NonTerminalType type)
        {
            if (!node.IsNonTerminal)
            {
                return Enumerable.Empty<Node>();
            }
            return node.NonTerminalType == type ? new[] { node } : node.Children.SelectMany(c => Find(c, type));
        }
    }
}
