using System.Collections.Generic;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>The part that the materialized view statements share: verb MATERIALIZED VIEW name.</summary>
    internal static class MaterializedViewParts
    {
        /// <summary>verb MATERIALIZED VIEW schema.name, e.g. ALTER MATERIALIZED VIEW shop.totals; the view's name a MATERIALIZED_VIEW_NAME node.</summary>
        public static IEnumerable<Node> Head(Node verb, string schemaName, string name)
        {
            // The verb is written first and unchanged, so any statement that takes MATERIALIZED
            // VIEW name can use this head; REFRESH is one of them.
            return new Node[] { verb, KeyWords.MATERIALIZED, KeyWords.VIEW, new Node(NonTerminalType.MATERIALIZED_VIEW_NAME, Nodes.Name(schemaName, name)) };
        }
    }
}
