/*
 * Builds CREATE TEXT SEARCH TEMPLATE with its INIT and LEXIZE functions as comma-separated options
 * inside parentheses.
 */
using System.Collections.Generic;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.TextSearchTemplate
{
    /// <summary>CREATE TEXT SEARCH TEMPLATE with its init and lexize functions.</summary>
    public class CreateTextSearchTemplateStatement : Statement<ITextSearchTemplate>
    {
        public override Node Build(ITextSearchTemplate obj)
        {
            var functions = new List<Node>();

            // INIT is optional and comes first when present, so the list reads either INIT = ...,
            // LEXIZE = ... or just LEXIZE = ....
            if (obj.InitFunction != null)
            {
                functions.Add(new Node(NonTerminalType.OPTION, KeyWords.INIT, "=", Nodes.Name(obj.InitFunction.SchemaName, obj.InitFunction.Name)));
            }

            // LEXIZE is always written. A null LexizeFunction passes null schema and name to
            // Nodes.Name.
            functions.Add(new Node(NonTerminalType.OPTION, KeyWords.LEXIZE, "=", Nodes.Name(obj.LexizeFunction?.SchemaName, obj.LexizeFunction?.Name)));

            var nodes = new List<Node> { KeyWords.CREATE, "TEXT SEARCH", KeyWords.TEMPLATE, Nodes.Name(obj.SchemaName, obj.Name), "(" };
            nodes.AddRange(Nodes.CommaSeparated(functions));
            nodes.Add(")");
            nodes.Add(Nodes.Terminator());

            return new Node(NonTerminalType.STATEMENT, nodes);
        }
    }
}
