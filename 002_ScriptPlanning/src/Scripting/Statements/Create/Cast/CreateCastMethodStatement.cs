using DatabaseObjects;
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
                    new Node(TypeName(cast.SourceType)),
                    KeyWords.AS,
                    new Node(TypeName(cast.TargetType)),
                    ")",
                    Method(cast),
                    Context(cast),
                    Nodes.Terminator()));
        }

        private static Node Method(ICast cast)
        {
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

        /// <summary>A type as a script writes it: qualified by its schema unless it is in pg_catalog.</summary>
        private static string TypeName(IDataTypeName type)
        {
            var arraySuffix = string.Empty;
            var baseName = type.Name ?? string.Empty;
            while (baseName.EndsWith("[]"))
            {
                arraySuffix += "[]";
                baseName = baseName.Substring(0, baseName.Length - 2);
            }

            if (string.IsNullOrEmpty(type.SchemaName) || type.SchemaName == "pg_catalog")
            {
                return (baseName == "char" ? "\"char\"" : baseName) + arraySuffix;
            }

            return Nodes.QuoteName(type.SchemaName) + "." + Nodes.QuoteName(baseName) + arraySuffix;
        }
    }
}
