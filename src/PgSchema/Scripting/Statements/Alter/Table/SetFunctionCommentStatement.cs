using System.Collections.Generic;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.Statements.Create.Function;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>COMMENT ON FUNCTION (or PROCEDURE) name(argument types) IS 'comment', IS NULL where the comment is to be removed.</summary>
    public class SetFunctionCommentStatement : Statement<IFunction>
    {
        public override Node Build(IFunction function)
        {
            // Null arguments give an empty argument list, so the signature still has its
            // parentheses, for example name().
            var signature = CreateFunctionStatement.Signature(function, function.Arguments ?? new List<IFunctionArgument>());

            // The object must be named with the kind it really is, because PostgreSQL refuses
            // COMMENT ON FUNCTION for a procedure.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.COMMENT, SetCommentStatement.CommentOn(function.Procedure ? KeyWords.PROCEDURE : KeyWords.FUNCTION,
                    new Node(NonTerminalType.FUNCTION_NAME, signature), function.Comment)));
        }
    }
}
