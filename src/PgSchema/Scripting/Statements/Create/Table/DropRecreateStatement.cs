using System.Collections.Generic;
using System.Linq;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Table
{
    /// <summary>
    /// DROP of one object, then the CREATE statement of the object to take its place: the CREATE statement's parts
    /// go under this statement's root, so that they keep their own line breaks. The subclasses give both.
    /// </summary>
    public abstract class DropRecreateStatement<T> : Statement<T>
    {
        protected DropRecreateStatement(ScriptingOptions scriptingOptions)
        {
            ScriptingOptions = scriptingOptions;
        }

        /// <summary>The options the CREATE statement is written with.</summary>
        public ScriptingOptions ScriptingOptions { get; set; }

        /// <summary>
        /// DROP comes first. The create's children are then put straight under this root instead of
        /// under a nested statement node.
        /// </summary>
        public override Node Build(T difference)
        {
            var nodes = new List<Node>
            {
                new Node(NonTerminalType.DROP, new Node[] { KeyWords.DROP }.Concat(Dropped(difference)).Concat(new[] { Nodes.Terminator() }))
            };
            // Create must return a node whose children are the statement parts, since only those
            // children are kept.
            nodes.AddRange(Create(difference).Children);

            return new Node(NonTerminalType.STATEMENT, nodes);
        }

        /// <summary>The kind and name of the object to drop, e.g. TABLE shop.orders.</summary>
        protected abstract IEnumerable<Node> Dropped(T difference);

        /// <summary>The CREATE statement of the object to create.</summary>
        protected abstract Node Create(T difference);
    }
}
