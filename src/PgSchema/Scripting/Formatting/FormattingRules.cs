/*
 * Supplies token-list transforms for script formatting. Each one takes a sequence of string tokens
 * and returns a new or filtered sequence, and helpers wrap some of them as IFormattingRule
 * decorators for a given node type. Leading whitespace is handled in two ways: NewLine and Indent
 * drop leading single spaces before adding their prefix, while Concat and Quote keep leading
 * blanks in front.
 */
using Scripting.Formatting.Interfaces;
using Scripting.ParseTree;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Scripting.Formatting
{
    public static class FormattingRules
    {
        private static string Tab
        {
            get { return @"    "; }
        }
        private static string Space
        {
            get { return " "; }
        }

        private static string SingleQuote
        {
            get { return "'"; }
        }

        public static IEnumerable<string> Ignore(IEnumerable<string> tokens)
        {
            return new List<string>();
        }

        public static IEnumerable<string> Default(IEnumerable<string> tokens)
        {
            return tokens;
        }

        /// <summary>
        /// Only tokens exactly equal to one space are skipped, and only at the start; a leading tab
        /// or null token is kept.
        /// </summary>
        public static IEnumerable<string> NewLine(IEnumerable<string> tokens)
        {
            var tokensClone = new List<string> { Environment.NewLine };
            tokensClone.AddRange(tokens.SkipWhile(t => t == Space));
            return tokensClone;
        }

        public static IFormattingRule NewLineIndent(NonTerminalType nodeType)
        {
            // The outer decorator applies NewLine and holds an inner decorator that applies
            // Indent; only the outer one is given the node type.
            return new DecoratorFormattingRule(NewLine, new DecoratorFormattingRule(FormattingRules.Indent, null))
            {
                NodeType = nodeType
            };
        }

        public static IFormattingRule NewLine(NonTerminalType nodeType)
        {
            return new DecoratorFormattingRule(NewLine, null)
            {
                NodeType = nodeType
            };
        }

        public static IEnumerable<string> Indent(IEnumerable<string> tokens)
        {
            var tokensClone = new List<string> { Tab };
            tokensClone.AddRange(tokens.SkipWhile(t => t == Space));
            return tokensClone;
        }

        public static IEnumerable<string> Concat(IEnumerable<string> tokens)
        {
            // Keeps the run of blank tokens at the start and drops every blank token after it: ["
            // ", "a", " ", "b"] becomes [" ", "a", "b"].
            var tmpTokens = new List<string>(tokens);
            var leadingWhiteSpace = tmpTokens.TakeWhile(string.IsNullOrWhiteSpace).ToList();
            var otherTokens = tmpTokens.Where(c => !string.IsNullOrWhiteSpace(c)).ToList();

            tmpTokens.Clear();
            tmpTokens.AddRange(leadingWhiteSpace);
            tmpTokens.AddRange(otherTokens);

            return tmpTokens;
        }

        public static IEnumerable<string> Trim(IEnumerable<string> tokens)
        {
            // Strips null or whitespace tokens from both ends by reversing, skipping and reversing
            // back; blanks between other tokens stay.
            return tokens.Reverse().SkipWhile(string.IsNullOrWhiteSpace).Reverse().SkipWhile(string.IsNullOrWhiteSpace);
        }

        public static IEnumerable<string> Quote(IEnumerable<string> tokens)
        {
            // Leading blanks stay outside the quotes and all other blanks are dropped: [" ",
            // "abc"] gives [" ", "'", "abc", "'"]. The input sequence is enumerated twice.
            var tokensClone = new List<string>(tokens.TakeWhile(string.IsNullOrWhiteSpace).ToList()) { SingleQuote };
            tokensClone.AddRange(tokens.Where(t => !string.IsNullOrWhiteSpace(t)));
            tokensClone.Add(SingleQuote);

            return tokensClone;
        }

        public static Func<IEnumerable<string>, IEnumerable<string>> IgnoreIfValue(string valueToIgnore)
        {
            return tokens =>
            {
                // Joins the non-blank tokens with single spaces and compares them
                // case-insensitively, so IgnoreIfValue("NOT NULL") removes ["not", " ", "null"]
                // and returns any other input unchanged.
                var tokenValue = string.Join(" ", tokens.Where(t => !string.IsNullOrWhiteSpace(t)))
                    .Trim()
                    .ToLower();

                if (tokenValue == valueToIgnore.Trim().ToLower())
                {
                    return new List<string>();
                }

                return tokens;
            };
        }
    }
}
