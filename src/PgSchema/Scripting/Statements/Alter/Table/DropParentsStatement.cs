using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name NO INHERIT parent, one NO INHERIT a parent to drop.</summary>
    public class DropParentsStatement : AlterTableStatement<DropParentsDifference>
    {
        protected override IEnumerable<Node> Clauses(DropParentsDifference difference)
        {
            // A null list gives no clauses at all.
            return ParentsStatements.Clauses("NO INHERIT", difference.ParentsToDrop);
        }
    }
}
