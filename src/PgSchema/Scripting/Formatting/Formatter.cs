/*
 * Turns a parsed statement tree into text by walking it bottom-up: leaf values are formatted by
 * per-value rules, and each non-terminal's rule then rewrites the tokens gathered from its
 * children. Node rules are keyed by NonTerminalType and value rules by the exact leaf string, with
 * shared defaults where no rule matches. A Formatter can be limited to one StatementType, in which
 * case the ScriptChange and ScriptStatement overloads skip other statements. The resulting tokens
 * are concatenated without separators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Scripting.ParseTree;
using ScriptPlanning;

namespace Scripting.Formatting
{
    public class Formatter
    {
        public StatementType HandledStatementType { get; private set; }
        private Dictionary<NonTerminalType, IFormattingRule> NodeRules { get; set; }
        public Formatter(StatementType handledStatementType, IEnumerable<IFormattingRule> nodeRules = null, IEnumerable<ValueFormattingRule> valueRules = null)
        {
            HandledStatementType = handledStatementType ?? throw new ArgumentNullException("handledStatementType");
            nodeRules = nodeRules ?? new List<IFormattingRule>();
            valueRules = valueRules ?? new List<ValueFormattingRule>();
            // Duplicate NodeType or Value entries make ToDictionary throw. Supplying a rule for
            // STATEMENT, STATEMENT_TERMINATOR or STRING_CONSTANT makes the following Add calls
            // throw, because those three are always registered here.
            NodeRules = nodeRules.ToDictionary(r => r.NodeType, r => r);
            NodeRules.Add(NonTerminalType.STATEMENT, new DecoratorFormattingRule(FormattingRules.Trim));
            NodeRules.Add(NonTerminalType.STATEMENT_TERMINATOR, new DecoratorFormattingRule(FormattingRules.Trim));
            NodeRules.Add(NonTerminalType.STRING_CONSTANT, new DecoratorFormattingRule(FormattingRules.Quote));
            ValueRules = valueRules.ToDictionary(r => r.Value, r => r);
        }
        private Dictionary<string, ValueFormattingRule> ValueRules { get; set; }
        /// <summary>
        /// Returns false and adds nothing when the statement type does not match; AnyStatement
        /// accepts every type.
        /// </summary>
        public bool Format(ScriptChange change, FormattedScript formattedScript)
        {
            if (HandledStatementType != StatementType.AnyStatement && change.Statement.StatementType != HandledStatementType)
                return false;
            var formattedTokens = FormatTree(change.Statement.ParsedStatement);
            formattedScript.AddText(change, string.Concat(formattedTokens));
            return true;
        }
        public string Format(ScriptStatement statement) {
            if (HandledStatementType != StatementType.AnyStatement && statement.StatementType != HandledStatementType)
                return string.Empty;
            var formattedTokens = FormatTree(statement.ParsedStatement);
            return string.Concat(formattedTokens);
        }
        public void Format(Node statement, FormattedScript formattedScript)
        {
            var formattedTokens = FormatTree(statement);
            formattedScript.AddText(statement, string.Concat(formattedTokens));
        }
        /// <summary>
        /// For example, a STATEMENT node with leaves SELECT and 1 yields each leaf through the
        /// default value rule and collects both results in one list. It then passes that list
        /// through FormattingRules.Trim before yielding it.
        /// </summary>
        private IEnumerable<string> FormatTree(Node rootNode)
        {
            if (rootNode.IsNonTerminal)
            {
                IFormattingRule nodeRule = null;
                NodeRules.TryGetValue(rootNode.NonTerminalType, out nodeRule);
                nodeRule = nodeRule ?? DefaultFormattingRule;
                List<string> subTreeTokens = new List<string>();
                foreach (var child in rootNode.Children)
                    subTreeTokens.AddRange(FormatTree(child));
                foreach (var token in nodeRule.Format(subTreeTokens))
                    yield return token;
            }
            else
            {
                string nodeValue = rootNode.Value;
                ValueFormattingRule valueRule = null;
                ValueRules.TryGetValue(nodeValue, out valueRule);
                valueRule = valueRule ?? DefaultValueFormattingRule;
                var formattedTokens = valueRule.Format(nodeValue);
                foreach (var token in formattedTokens)
                    yield return token;
            }
        }
        private IFormattingRule DefaultFormattingRule { get { return DecoratorFormattingRule.DefaultFormattingRule; } }
        /// <summary>
        /// A new instance is built on every access, with SpaceBefore set.
        /// </summary>
        private ValueFormattingRule DefaultValueFormattingRule { get { return new ValueFormattingRule() { SpaceBefore = true }; } }
    }
}
