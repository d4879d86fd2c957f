using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>
    /// ALTER TABLE ... ALTER COLUMN ... DROP IDENTITY IF EXISTS, and where the column is to be an identity column
    /// DROP DEFAULT, SET NOT NULL, ADD GENERATED ... AS IDENTITY; then sets the new identity sequence past the column's values.
    /// </summary>
    public class AlterColumnIdentityStatement : Statement<ColumnsIdentityDifference>
    {
        public override Node Build(ColumnsIdentityDifference difference)
        {
            // The table name is also built into the SQL string literals below, so it is computed
            // once here.
            var tableName = Nodes.Name(difference.SchemaName, difference.Name).Value;
            // Only columns that end up as identity columns need their sequence set past the
            // existing values.
            var identityColumns = difference.ColumnsToAlter.Where(c => !string.IsNullOrEmpty(c.Identity)).ToList();

            // The setval statements are passed as the nodes after the ALTER TABLE, because the
            // identity sequence exists only once it has run.
            return AlterColumnParts.AlterTable(difference, difference.ColumnsToAlter.SelectMany(Clauses),
                NonTerminalType.ALTER,
                identityColumns.Select(c => AlterColumnParts.SetvalPastValues(NonTerminalType.ALTER,
                    "pg_get_serial_sequence('" + tableName.Replace("'", "''") + "', '" + c.Name.Replace("'", "''") + "')", c.Name, tableName)).ToArray());
        }

        private static IEnumerable<IEnumerable<Node>> Clauses(IColumn column)
        {
            // Every column first loses any identity; IF EXISTS keeps this from failing on a column
            // that has none. A change between identity kinds therefore starts clean.
            yield return AlterColumnParts.AlterColumn(column.Name).Concat(new Node[] { KeyWords.DROP, "IDENTITY", KeyWords.IF, KeyWords.EXISTS });
            // A null or empty Identity means the column is to end up with no identity, so nothing
            // more is written.
            if (string.IsNullOrEmpty(column.Identity))
            {
                yield break;
            }
            // PostgreSQL refuses to add an identity to a column that has a default.
            yield return AlterColumnParts.AlterColumn(column.Name).Concat(new Node[] { KeyWords.DROP, KeyWords.DEFAULT });
            // PostgreSQL requires the column to be NOT NULL before an identity can be added.
            yield return AlterColumnParts.AlterColumn(column.Name).Concat(new Node[] { KeyWords.SET, KeyWords.NOT, KeyWords.NULL });
            // Identity is written as it stands between GENERATED and AS IDENTITY.
            yield return AlterColumnParts.AlterColumn(column.Name).Concat(new Node[] { KeyWords.ADD, "GENERATED", column.Identity, KeyWords.AS, "IDENTITY" });
        }
    }
}
