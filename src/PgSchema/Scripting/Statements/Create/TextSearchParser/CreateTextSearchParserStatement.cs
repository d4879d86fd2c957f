/*
 * Builds CREATE TEXT SEARCH PARSER, listing its support functions as comma-separated NAME =
 * function options inside parentheses.
 */
using System.Collections.Generic;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.TextSearchParser
{
    /// <summary>CREATE TEXT SEARCH PARSER with its functions.</summary>
    public class CreateTextSearchParserStatement : Statement<ITextSearchParser>
    {
        public override Node Build(ITextSearchParser obj)
        {
            // START, GETTOKEN, END and LEXTYPES are always written, in this order, even when one
            // of the functions is null, because Function passes null schema and name on instead of
            // skipping the entry.
            var functions = new List<Node>
            {
                Function("START", obj.StartFunction),
                Function("GETTOKEN", obj.TokenFunction),
                Function("END", obj.EndFunction),
                Function("LEXTYPES", obj.LexTypesFunction)
            };

            // HEADLINE is the only optional function, and it is appended last only when it is set.
            if (obj.HeadlineFunction != null)
            {
                functions.Add(Function("HEADLINE", obj.HeadlineFunction));
            }

            var nodes = new List<Node> { KeyWords.CREATE, "TEXT SEARCH", KeyWords.PARSER, Nodes.Name(obj.SchemaName, obj.Name), "(" };
            nodes.AddRange(Nodes.CommaSeparated(functions));
            nodes.Add(")");
            nodes.Add(Nodes.Terminator());

            return new Node(NonTerminalType.STATEMENT, nodes);
        }

        /// <summary>
        /// Builds one parameter = function option. A null function passes null schema and name to
        /// Nodes.Name.
        /// </summary>
        private static Node Function(string parameter, DatabaseObjectName function)
        {
            return new Node(NonTerminalType.OPTION, parameter, "=", Nodes.Name(function?.SchemaName, function?.Name));
        }
    }
}
