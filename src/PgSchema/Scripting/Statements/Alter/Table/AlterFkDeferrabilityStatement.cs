using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>
    /// ALTER TABLE ... ALTER CONSTRAINT fk [NOT] DEFERRABLE INITIALLY DEFERRED|IMMEDIATE: the foreign key made as deferrable as the source's.
    /// Writes the parts that differ; both where neither is marked as different.
    /// </summary>
    public class AlterFkDeferrabilityStatement : Statement<AlterFkDeferrabilityDifference>
    {
        public override Node Build(AlterFkDeferrabilityDifference difference)
        {
            var constraint = difference.ConstraintToAlter;
            // With neither flag set, both parts are written, so ALTER CONSTRAINT is never left
            // with nothing after the name.
            var writeBoth = !difference.DeferrableDifferent && !difference.InitiallyDeferredDifferent;

            var nodes = new List<Node> { KeyWords.ALTER, KeyWords.CONSTRAINT, Nodes.Name(constraint.Name) };
            if (difference.DeferrableDifferent || writeBoth)
            {
                // NOT has to come before DEFERRABLE to give NOT DEFERRABLE.
                if (!constraint.Deferrable)
                {
                    nodes.Add(KeyWords.NOT);
                }
                nodes.Add(KeyWords.DEFERRABLE);
            }
            if (difference.InitiallyDeferredDifferent || writeBoth)
            {
                nodes.Add(KeyWords.INITIALLY);
                nodes.Add(constraint.InitiallyDeferred ? "DEFERRED" : "IMMEDIATE");
            }

            return ConstraintNodes.AlterTable(difference, new[] { new Node(NonTerminalType.CONSTRAINT, nodes) });
        }
    }
}
