using System.Collections.Generic;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements
{
    /// <summary>COMMENT ON objectType name IS 'comment', or IS NULL where the comment is null or empty.</summary>
    public class SetCommentStatement : Statement<CommentDifference>
    {
        public override Node Build(CommentDifference difference)
        {
            // A null object type is written as TABLE. The name always goes in a TABLE_NAME node,
            // whatever the object type.
            return new Node(NonTerminalType.STATEMENT,
                CommentOn(difference.ObjectType ?? KeyWords.TABLE, new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)), difference.Comment));
        }

        /// <summary>COMMENT ON objectKind name IS 'comment'; IS NULL where the comment is null or empty: the parts the COMMENT statements share.</summary>
        internal static IEnumerable<Node> CommentOn(Node objectKind, Node name, string comment)
        {
            return new Node[]
            {
                KeyWords.COMMENT, KeyWords.ON, objectKind, name,
                KeyWords.IS,
                string.IsNullOrEmpty(comment) ? KeyWords.NULL : Nodes.StringConstant(comment),
                Nodes.Terminator()
            };
        }
    }
}
