using System.Collections.Generic;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>The clauses of ALTER TABLE name INHERIT parent, ... and NO INHERIT parent, ...: one action a parent.</summary>
    internal static class ParentsStatements
    {
        public static IEnumerable<Node> Clauses(string action, List<DatabaseObjectName> parents)
        {
            // A null list is treated as empty and yields nothing.
            parents = parents ?? new List<DatabaseObjectName>();

            // Every clause but the last ends with a comma. With parents shop.a and shop.b this
            // gives "shop.a," and then "shop.b".
            for (var i = 0; i < parents.Count; i++)
            {
                // The comma joins the parent's name so that it is written right after it.
                var parentName = Nodes.Name(parents[i].SchemaName, parents[i].Name).Value + (i < parents.Count - 1 ? "," : string.Empty);
                yield return new Node(NonTerminalType.ALTER_TABLE_INHERIT, new Node(action), new Node(parentName));
            }
        }
    }
}
