using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>
    /// ALTER TABLE name SET WITHOUT OIDS, which PostgreSQL 12 and later accept as a no-op. They have no
    /// SET WITH OIDS, so a table that is to get OIDs gets only an SQL comment saying it is left as it is.
    /// </summary>
    public class AlterTableOidsStatement : AlterTableStatement<TableOidsDifference>
    {
        public override Node Build(TableOidsDifference difference)
        {
            // The WITH OIDS case gives only an SQL comment line, and nothing is run against the
            // table.
            if (difference.WithOids)
            {
                return new Node(NonTerminalType.STATEMENT,
                    "--", "WITH", "OIDS", "for", new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                    "left", "out:", "PostgreSQL", "12", "and", "later", "have", "no", "OIDS");
            }

            // Every other case goes through the shared ALTER TABLE form with the clause below.
            return base.Build(difference);
        }

        protected override IEnumerable<Node> Clauses(TableOidsDifference difference)
        {
            yield return new Node(NonTerminalType.TABLE_OIDS, KeyWords.SET, "WITHOUT", "OIDS");
        }
    }
}
