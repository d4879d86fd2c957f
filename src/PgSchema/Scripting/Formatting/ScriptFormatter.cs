/*
 * Applies an ordered list of formatters to three kinds of input: a script plan's changes,
 * parse-tree nodes, or one statement. Plans and nodes are collected into a new FormattedScript.
 * Formatter order is the only dispatch rule, so callers set precedence by the order in which they
 * pass the formatters.
 */
using System.Collections.Generic;
using Scripting.Formatting.Interfaces;
using Scripting.ParseTree;
using ScriptPlanning;

namespace Scripting.Formatting
{
    public class ScriptFormatter
    {
        private readonly IEnumerable<Formatter> m_Formatters;

        public ScriptFormatter(params Formatter[] formatters)
        {
            m_Formatters = formatters;
        }

        public FormattedScript Format(ScriptPlan scriptPlan)
        {
            var formattedScript = new FormattedScript();
            foreach (var scriptChange in scriptPlan.Changes)
            {
                foreach (var formatter in m_Formatters)
                {
                    // The first formatter that returns true claims the change and the rest are
                    // skipped; a change that no formatter claims adds nothing to the script.
                    if (formatter.Format(scriptChange, formattedScript))
                    {
                        break;
                    }
                }
            }

            return formattedScript;
        }

        public FormattedScript Format(params Node[] statements)
        {
            var formattedScript = new FormattedScript();

            foreach (var statement in statements)
            {
                foreach (var formatter in m_Formatters)
                {
                    // Unlike the plan overload, the return value is ignored here, so every
                    // formatter is applied to every node.
                    formatter.Format(statement, formattedScript);
                }
            }

            return formattedScript;
        }

        public string Format(ScriptStatement statement)
        {
            foreach (var formatter in m_Formatters)
            {
                var formattedStatement = formatter.Format(statement);

                if (!string.IsNullOrWhiteSpace(formattedStatement))
                {
                    return formattedStatement;
                }
            }

            return string.Empty;
        }
    }
}
