/*
 * Builds a DROP statement for any nameable object. The object kind keyword is fixed for each
 * instance when it is constructed, so one class serves several kinds of object.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Table
{
    /// <summary>DROP kind schema.name, the kind given as a keyword (e.g. KeyWords.VIEW).</summary>
    public class DropObjectStatement<T> : Statement<T> where T : INameable
    {
        /// <summary>
        /// Set once in the constructor, it is written between DROP and the schema-qualified name of
        /// every object this instance builds.
        /// </summary>
        private readonly KeyWords m_ObjectKind;

        public DropObjectStatement(KeyWords objectKind)
        {
            m_ObjectKind = objectKind;
        }

        public override Node Build(T obj)
        {
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DROP, KeyWords.DROP, m_ObjectKind, Nodes.Name(obj.SchemaName, obj.Name)),
                Nodes.Terminator());
        }
    }
}
