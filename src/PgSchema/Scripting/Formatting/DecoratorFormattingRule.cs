/*
 * Wraps a token-rewriting function as a formatting rule, optionally chained after another rule, so
 * several rewrites compose into one rule keyed by NodeType.
 */
using System.Collections.Generic;

namespace Scripting.Formatting

{
    public class DecoratorFormattingRule : IFormattingRule 
    { 
        public DecoratorFormattingRule(System.Func<IEnumerable<string>, IEnumerable<string>> rule, IFormattingRule wrappedRule = null) {
            MyRule = rule;
            WrappedRule = wrappedRule;
        }
        private System.Func<IEnumerable<string>, IEnumerable<string>> MyRule { get; set; }
        private IFormattingRule WrappedRule { get; set; }
        public NonTerminalType NodeType { get; set; }
        public IEnumerable<string> Format(IEnumerable<string> tokens)
        {
            // The wrapped rule runs first and its output feeds this rule's function, so the
            // outermost decorator has the last say.
            if (WrappedRule != null)
                tokens = WrappedRule.Format(tokens);
            return MyRule(tokens);
        }
        public static IFormattingRule DefaultFormattingRule = new DecoratorFormattingRule(FormattingRules.Default);
    }
}
