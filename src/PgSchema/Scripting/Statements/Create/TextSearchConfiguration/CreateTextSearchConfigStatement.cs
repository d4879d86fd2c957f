/*
 * Builds CREATE TEXT SEARCH CONFIGURATION with its PARSER option, then wraps it with the owner
 * part in an outer STATEMENT node.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.TextSearchConfiguration
{
    /// <summary>CREATE TEXT SEARCH CONFIGURATION on its parser, then its owner.</summary>
    public class CreateTextSearchConfigStatement : Statement<ITextSearchConfiguration>
    {
        public override Node Build(ITextSearchConfiguration obj)
        {
            var name = Nodes.Name(obj.SchemaName, obj.Name);

            // A null Parser does not throw here, because null schema and name are passed on to
            // Nodes.Name.
            var create = new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, "TEXT SEARCH", "CONFIGURATION", name, "(",
                new Node(NonTerminalType.OPTION, KeyWords.PARSER, "=", Nodes.Name(obj.Parser?.SchemaName, obj.Parser?.Name)),
                ")",
                Nodes.Terminator());

            // The create statement is nested as its own child, so its terminator comes before the
            // owner part. The owner part is given null instead of scripting options.
            return new Node(NonTerminalType.STATEMENT,
                create,
                Nodes.Owner("TEXT SEARCH CONFIGURATION", name, obj.Owner, null));
        }
    }
}
