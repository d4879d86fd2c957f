using System.Collections.Generic;

namespace Scripting.Formatting
{
    /// <summary>Formats the tokens of one kind of non-terminal node.</summary>
    public interface IFormattingRule
    {
        NonTerminalType NodeType { get; }

        /// <summary>
        /// May return fewer tokens than it was given, or none.
        /// </summary>
        IEnumerable<string> Format(IEnumerable<string> tokens);
    }
}
