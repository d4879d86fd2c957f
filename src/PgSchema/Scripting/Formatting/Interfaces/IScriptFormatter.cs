/*
 * Formats a parse tree node or a whole script plan into a FormattedScript, and one statement into
 * a string.
 */
using Scripting.ParseTree;
using ScriptPlanning;

namespace Scripting.Formatting.Interfaces
{
    public interface IScriptFormatter
    {
        FormattedScript Format(Node node);

        FormattedScript Format(ScriptPlan scriptPlan);

        string Format(ScriptStatement scriptStatement);
    }
}
