/*
 * Builds a DROP MATERIALIZED VIEW statement tree for one materialized view, taking its leading
 * keywords and qualified name from MaterializedViewParts.Head and closing it with a terminator
 * node.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Alter.Table;

namespace Scripting.Statements.Create.Table
{
    /// <summary>DROP MATERIALIZED VIEW schema.name.</summary>
    public class DropMaterializedViewStatement : Statement<IMaterializedView>
    {
        public override Node Build(IMaterializedView view)
        {
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DROP, MaterializedViewParts.Head(KeyWords.DROP, view.SchemaName, view.Name)),
                Nodes.Terminator());
        }
    }
}
