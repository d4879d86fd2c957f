/*
 * Writes ALTER TABLE name OWNER TO role, with the role passed through Nodes.Name and the table
 * head supplied by AlterTableStatement.
 */
using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name OWNER TO role.</summary>
    public class AlterTableOwnerStatement : AlterTableStatement<TableOwnerDifference>
    {
        protected override IEnumerable<Node> Clauses(TableOwnerDifference difference)
        {
            return new Node[] { KeyWords.OWNER, KeyWords.TO, Nodes.Name(difference.Owner) };
        }
    }
}
