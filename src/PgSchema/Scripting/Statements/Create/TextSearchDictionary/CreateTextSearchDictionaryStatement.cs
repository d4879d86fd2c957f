/*
 * Builds CREATE TEXT SEARCH DICTIONARY with its TEMPLATE option and any extra options, then nests
 * it under an outer STATEMENT node that is followed by the owner part.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.TextSearchDictionary
{
    /// <summary>CREATE TEXT SEARCH DICTIONARY with its template and options, then its owner.</summary>
    public class CreateTextSearchDictionaryStatement : Statement<ITextSearchDictionary>
    {
        public override Node Build(ITextSearchDictionary obj)
        {
            var name = Nodes.Name(obj.SchemaName, obj.Name);

            // Options is a single string written as given after a leading comma, and only when it
            // has non-whitespace text. A dictionary without options therefore gives just (TEMPLATE
            // = ...).
            var create = new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, "TEXT SEARCH", "DICTIONARY", name, "(",
                new Node(NonTerminalType.OPTION, KeyWords.TEMPLATE, "=", Nodes.Name(obj.Template?.SchemaName, obj.Template?.Name)),
                string.IsNullOrWhiteSpace(obj.Options) ? null : new Node(NonTerminalType.OPTIONS, ",", obj.Options),
                ")",
                Nodes.Terminator());

            return new Node(NonTerminalType.STATEMENT,
                create,
                Nodes.Owner("TEXT SEARCH DICTIONARY", name, obj.Owner, null));
        }
    }
}
