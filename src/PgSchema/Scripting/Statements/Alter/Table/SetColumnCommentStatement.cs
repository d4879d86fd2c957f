using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>COMMENT ON COLUMN schema.table.column IS 'comment', or IS NULL where the comment is to go.</summary>
    public class SetColumnCommentStatement : Statement<ColumnCommentDifference>
    {
        public override Node Build(ColumnCommentDifference difference)
        {
            // The column name is quoted on its own and joined after the schema-qualified table
            // name with a dot. The whole result becomes a single TABLE_NAME node.
            return new Node(NonTerminalType.STATEMENT, SetCommentStatement.CommentOn(KeyWords.COLUMN,
                new Node(NonTerminalType.TABLE_NAME, new Node(Nodes.Name(difference.SchemaName, difference.TableName).Value + "." + Nodes.QuoteName(difference.Name))),
                difference.Comment));
        }
    }
}
