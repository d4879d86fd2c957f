using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Table
{
    /// <summary>DROP MATERIALIZED VIEW schema.name.</summary>
    public class DropMaterializedViewStatement : Statement<IMaterializedView>
    {
        public override Node Build(IMaterializedView view)
        {
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DROP,
                    KeyWords.DROP,
                    KeyWords.MATERIALIZED,
                    KeyWords.VIEW,
                    new Node(NonTerminalType.MATERIALIZED_VIEW_NAME, Nodes.Name(view.SchemaName, view.Name))),
                Nodes.Terminator());
        }
    }
}
