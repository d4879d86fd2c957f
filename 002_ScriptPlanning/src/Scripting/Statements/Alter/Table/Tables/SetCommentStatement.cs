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
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.COMMENT, KeyWords.ON, difference.ObjectType ?? KeyWords.TABLE,
                new Node(NonTerminalType.TABLE_NAME, Nodes.Name(difference.SchemaName, difference.Name)),
                KeyWords.IS,
                string.IsNullOrEmpty(difference.Comment) ? KeyWords.NULL : Nodes.StringConstant(difference.Comment),
                Nodes.Terminator());
        }
    }
}
