using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>
    /// ALTER TABLE name SET WITHOUT OIDS, which PostgreSQL 12 and later accept as a no-op. They have no
    /// SET WITH OIDS, so a table that is to get OIDs gets only an SQL comment saying it is left as it is.
    /// </summary>
    public class AlterTableOidsStatement : Statement<TableOidsDifference>
    {
        public override Node Build(TableOidsDifference difference)
        {
            var name = Nodes.Name(difference.SchemaName, difference.Name);

            if (difference.WithOids)
            {
                return new Node(NonTerminalType.STATEMENT,
                    "--", "WITH", "OIDS", "for", new Node(NonTerminalType.TABLE_NAME, name),
                    "left", "out:", "PostgreSQL", "12", "and", "later", "have", "no", "OIDS");
            }

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.ALTER, KeyWords.TABLE,
                new Node(NonTerminalType.TABLE_NAME, name),
                new Node(NonTerminalType.TABLE_OIDS, KeyWords.SET, "WITHOUT", "OIDS"),
                Nodes.Terminator());
        }
    }
}
