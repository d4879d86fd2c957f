/*
 * Makes columns serial or stops them being serial. Each column adds to three lists shared by all
 * columns: statements before the ALTER TABLE (CREATE SEQUENCE), clauses of the one ALTER TABLE,
 * and statements after it (OWNED BY, setval, DROP SEQUENCE). So every sequence is created before
 * the single ALTER TABLE, and the follow-up statements run after it in column order. SequenceName
 * takes the sequence from the column's nextval default or derives table_column_seq.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>
    /// Makes columns serial (CREATE SEQUENCE, ALTER TABLE ... TYPE, SET DEFAULT nextval(...), NOT NULL, ALTER SEQUENCE ... OWNED BY, setval past the values)
    /// or no longer serial (ALTER TABLE ... TYPE, the column's own default or DROP DEFAULT, nullability, DROP SEQUENCE of the serial sequence).
    /// </summary>
    public class AlterColumnSerialStatement : Statement<ColumnsSerialDifference>
    {
        public override Node Build(ColumnsSerialDifference difference)
        {
            var tableName = Nodes.Name(difference.SchemaName, difference.Name).Value;
            var before = new List<Node>();
            var clauses = new List<IEnumerable<Node>>();
            var after = new List<Node>();

            foreach (var column in difference.ColumnsToAlter)
            {
                var dataType = AlterColumnParts.DataType(column);
                var sequenceName = SequenceName(difference, column);
                // Every column first gets a TYPE clause, whether it becomes serial or not.
                clauses.Add(AlterColumnParts.AlterColumn(column.Name).Concat(AlterColumnParts.Type(column.Name, dataType, null, null)));

                if (column.IsSerial)
                {
                    // The sequence has to exist before the ALTER TABLE, because the SET DEFAULT
                    // clause below names it in nextval.
                    before.Add(new Node(NonTerminalType.STATEMENT, KeyWords.CREATE, KeyWords.SEQUENCE, KeyWords.IF, KeyWords.NOT, KeyWords.EXISTS,
                        sequenceName, KeyWords.AS, dataType, Nodes.Terminator()));
                    clauses.Add(AlterColumnParts.AlterColumn(column.Name).Concat(new Node[] { KeyWords.SET, KeyWords.DEFAULT,
                        "nextval('" + sequenceName.Replace("'", "''") + "'::regclass)" }));
                    // OWNED BY ties the sequence to the column, so it goes after the table is
                    // altered.
                    after.Add(new Node(NonTerminalType.STATEMENT, KeyWords.ALTER, KeyWords.SEQUENCE, sequenceName, "OWNED", KeyWords.BY,
                        tableName + "." + Nodes.QuoteName(column.Name), Nodes.Terminator()));
                    // Sets the sequence to max(column)+1, or 1 on an empty table, so that the next
                    // nextval does not repeat an existing value.
                    after.Add(AlterColumnParts.SetvalPastValues(NonTerminalType.STATEMENT, "'" + sequenceName.Replace("'", "''") + "'", column.Name, tableName));
                }
                else
                {
                    // The column's own default is restored, or DROP DEFAULT where it has none.
                    clauses.Add(AlterColumnParts.AlterColumn(column.Name).Concat(AlterColumnParts.Default(column.Default)));
                    // The sequence is kept while the default still names column_seq. E.g. column
                    // id with nextval('t_id_seq'::regclass) contains id_seq, so no DROP SEQUENCE
                    // is written.
                    if (string.IsNullOrEmpty(column.Default) || !column.Default.Contains(column.Name + "_seq"))
                    {
                        after.Add(new Node(NonTerminalType.STATEMENT, KeyWords.DROP, KeyWords.SEQUENCE, KeyWords.IF, KeyWords.EXISTS,
                            sequenceName, Nodes.Terminator()));
                    }
                }

                // Nullability is the last clause for each column, after the default.
                clauses.Add(AlterColumnParts.AlterColumn(column.Name).Concat(AlterColumnParts.NotNull(column.NotNull)));
            }

            var alterTable = AlterColumnParts.AlterTable(difference, clauses, NonTerminalType.ALTER, after.ToArray());
            // The CREATE SEQUENCE statements become siblings ahead of the ALTER TABLE under one
            // STATEMENT node.
            return new Node(NonTerminalType.STATEMENT, before.Concat(new[] { alterTable }));
        }

        /// <summary>The sequence of the serial column: the one its nextval default names, else table_column_seq in the table's schema.</summary>
        private static string SequenceName(ColumnsSerialDifference difference, IColumn column)
        {
            // Captures the text between the quotes of a whole nextval('...'::regclass) default.
            var match = Regex.Match(column.Default ?? string.Empty, @"^nextval\('(.+)'::regclass\)$");
            if (column.IsSerial && match.Success)
            {
                // Used only for a serial column. The doubled quotes are undone because callers
                // escape the name again.
                return match.Groups[1].Value.Replace("''", "'");
            }
            // Otherwise the name is table_column_seq in the table's schema, e.g. s, t and id give
            // s.t_id_seq, quoted as a whole where needed.
            return Nodes.Name(difference.SchemaName, difference.Name + "_" + column.Name + "_seq").Value;
        }
    }
}
