/*
 * Writes ALTER TABLE name FORCE ROW LEVEL SECURITY when the flag is true, and NO FORCE ROW LEVEL
 * SECURITY otherwise; NO FORCE is one node holding both words.
 */
using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name FORCE or NO FORCE ROW LEVEL SECURITY.</summary>
    public class AlterTableRowLevelSecurityForced : AlterTableStatement<RowLevelSecurityForcedDifference>
    {
        protected override IEnumerable<Node> Clauses(RowLevelSecurityForcedDifference difference)
        {
            return new Node[] { difference.RowLevelSecurityForced ? "FORCE" : "NO FORCE", "ROW", "LEVEL", "SECURITY" };
        }
    }
}
