using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name SET TABLESPACE tablespace; pg_default where none is given.</summary>
    public class AlterTableTablespaceStatement : AlterTableStatement<TableTablespaceDifference>
    {
        protected override IEnumerable<Node> Clauses(TableTablespaceDifference difference)
        {
            // The clause comes entirely from AlterParts.SetTablespace.
            return AlterParts.SetTablespace(difference.Tablespace);
        }
    }
}
