/*
 * Scripts CREATE CAST (source AS target) with a method clause picked from the cast's method code
 * and an optional context clause picked from its context code.
 */
using DatabaseObjects;
using DatabaseObjects.Postgres;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Cast
{
    /// <summary>CREATE CAST (source AS target) with its function, without one or with inout, and its context.</summary>
    public class CreateCastMethodStatement : Statement<ICast>
    {
        public override Node Build(ICast cast)
        {
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DEFINITION,
                    KeyWords.CREATE,
                    "CAST",
                    "(",
                    new Node(DataType.QualifiedCommonName(cast.SourceType)),
                    KeyWords.AS,
                    new Node(DataType.QualifiedCommonName(cast.TargetType)),
                    ")",
                    Method(cast),
                    Context(cast),
                    Nodes.Terminator()));
        }

        private static Node Method(ICast cast)
        {
            // 'i' gives WITH INOUT and 'b' gives WITHOUT FUNCTION; every other code writes WITH
            // FUNCTION and the function's name, so for those codes Function must be set.
            switch (cast.Method)
            {
                case 'i':
                    return new Node(NonTerminalType.CAST_METHOD, KeyWords.WITH, "INOUT");
                case 'b':
                    return new Node(NonTerminalType.CAST_METHOD, "WITHOUT", KeyWords.FUNCTION);
                default:
                    return new Node(NonTerminalType.CAST_METHOD, KeyWords.WITH, KeyWords.FUNCTION, new Node(cast.Function.Name));
            }
        }

        private static Node Context(ICast cast)
        {
            // 'a' gives AS ASSIGNMENT and 'i' gives AS IMPLICIT; any other code returns null and
            // leaves the clause out, which PostgreSQL takes as a cast usable only explicitly.
            switch (cast.Context)
            {
                case 'a':
                    return new Node(NonTerminalType.CAST_CONTEXT, KeyWords.AS, "ASSIGNMENT");
                case 'i':
                    return new Node(NonTerminalType.CAST_CONTEXT, KeyWords.AS, "IMPLICIT");
                default:
                    return null;
            }
        }
    }
}
