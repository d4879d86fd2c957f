using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name INHERIT parent, one INHERIT a parent to add.</summary>
    public class AddParentsStatement : AlterTableStatement<AddParentsDifference>
    {
        /// <summary>
        /// Writes one INHERIT clause for each entry in ParentsToAdd.
        /// </summary>
        protected override IEnumerable<Node> Clauses(AddParentsDifference difference)
        {
            return ParentsStatements.Clauses("INHERIT", difference.ParentsToAdd);
        }
    }
}
