/*
 * Adds columns to an existing table by scripting a CREATE TABLE for a table that holds only those
 * columns, then reusing its column definitions and column comments.
 */
using System.Linq;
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
            // IgnoreOwner keeps an owner statement out of the output for this table, which exists
            // only to render the columns.
            var createTable = new CreateTableStatement(new ScriptingOptions { IgnoreOwner = true }).Build(new DatabaseObjects.Postgres.Table
            {
                Name = difference.Name,
                SchemaName = difference.SchemaName,
                Columns = difference.ColumnsToAdd
            });

            // Each definition gets ADD COLUMN in front, and its terminal commas are dropped
            // because CommaSeparated puts separators back between the clauses.
            var columns = AlterParts.Find(createTable, NonTerminalType.TABLE_COLUMN)
                .Select(column => new Node(NonTerminalType.COLUMN, new Node[] { KeyWords.ADD, KeyWords.COLUMN }
                    .Concat(column.Children.Where(c => c.IsNonTerminal || c.Value != ","))));

            // The comment nodes follow the ALTER TABLE parts, so the columns exist before they are
            // commented.
            return new Node(NonTerminalType.STATEMENT, AlterParts.AlterTable(difference, Nodes.CommaSeparated(columns))
                .Concat(AlterParts.Find(createTable, NonTerminalType.COLUMN_COMMENTS)));
        }
    }
}
