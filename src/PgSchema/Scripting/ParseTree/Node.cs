using System.Collections.Generic;
using System.Linq;

namespace Scripting.ParseTree
{
    /// <summary>
    /// A node of a statement's parse tree: a terminal holds a value (a keyword, a name, a symbol),
    /// a non-terminal names a part of the statement and holds its children.
    /// </summary>
    public class Node
    {
        public Node()
        {
        }

        public Node(string value)
        {
            Value = value;
        }

        public Node(NonTerminalType nonTerminalType, IEnumerable<Node> children)
        {
            NonTerminalType = nonTerminalType;
            // Null children are dropped, so builders can pass null for optional parts, as Owner,
            // Comment and Privileges return.
            Children = children.Where(c => c != null).ToList();
        }

        public Node(NonTerminalType nonTerminalType, params Node[] children)
            : this(nonTerminalType, (IEnumerable<Node>)children)
        {
        }

        public string Value { get; set; }

        public NonTerminalType NonTerminalType { get; set; }

        public List<Node> Children { get; set; }

        /// <summary>
        /// A node is a non-terminal whenever Children is set, even when the list is empty. Nodes
        /// made with Node() or Node(string) are terminals.
        /// </summary>
        public bool IsNonTerminal => Children != null;

        /// <summary>
        /// These conversions let strings and keywords stand directly in a children list.
        /// </summary>
        public static implicit operator Node(string value) => new Node(value);

        public static implicit operator Node(KeyWords keyWord) => new Node(keyWord.DisplayName);
    }
}
