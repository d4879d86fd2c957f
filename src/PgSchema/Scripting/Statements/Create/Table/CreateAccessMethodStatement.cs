/*
 * Scripts CREATE ACCESS METHOD, choosing TABLE or INDEX from the type code and schema-qualifying
 * the handler name when needed.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Table
{
    /// <summary>CREATE ACCESS METHOD with its type and handler.</summary>
    public class CreateAccessMethodStatement : Statement<IAccessMethod>
    {
        public override Node Build(IAccessMethod accessMethod)
        {
            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, "ACCESS", "METHOD", Nodes.Name(accessMethod.Name),
                KeyWords.TYPE, accessMethod.Type == 't' ? KeyWords.TABLE : KeyWords.INDEX,
                new Node(NonTerminalType.ACCESS_METHOD_HANDLER, "HANDLER", Handler(accessMethod)),
                Nodes.Terminator());
        }

        private static string Handler(IAccessMethod accessMethod)
        {
            var handler = accessMethod.Handler ?? string.Empty;
            // A handler that already contains a dot, or a method with no schema, is used
            // unchanged. Otherwise the quoted schema is prefixed, so handler h in schema s becomes
            // QuoteName("s") + ".h". A null handler counts as empty.
            if (handler.Contains('.') || string.IsNullOrEmpty(accessMethod.SchemaName))
            {
                return handler;
            }
            return Nodes.QuoteName(accessMethod.SchemaName) + "." + handler;
        }
    }
}
