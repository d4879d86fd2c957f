/*
 * Turns a row level security difference into ALTER TABLE name ENABLE ROW LEVEL SECURITY when the
 * flag is true, and DISABLE ROW LEVEL SECURITY when it is false.
 */
using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name ENABLE or DISABLE ROW LEVEL SECURITY.</summary>
    public class AlterTableRowLevelSecurityEnabled : AlterTableStatement<RowLevelSecurityEnabledDifference>
    {
        protected override IEnumerable<Node> Clauses(RowLevelSecurityEnabledDifference difference)
        {
            return new Node[] { difference.RowLevelSecurityEnabled ? "ENABLE" : "DISABLE", "ROW", "LEVEL", "SECURITY" };
        }
    }
}
