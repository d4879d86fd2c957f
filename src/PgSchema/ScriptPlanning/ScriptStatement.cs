using System;
using Newtonsoft.Json;
using Scripting.ParseTree;

namespace ScriptPlanning
{
    /// <summary>
    /// This is kinda a wrapper for the root <see cref="Node"/> of a statement
    /// extending it with some data that might be useful in certain cases
    /// </summary>
    public class ScriptStatement
    {
        public ScriptStatement(Node rootOfStatement, StatementType statementType)
        {
            ParsedStatement = rootOfStatement ?? throw new ArgumentNullException(nameof(rootOfStatement));
            StatementType = statementType ?? throw new ArgumentNullException(nameof(statementType));
        }

        /// <summary>
        /// Used by Json.NET; it skips the null checks, so deserialized instances may hold null
        /// properties.
        /// </summary>
        [JsonConstructor]
        public ScriptStatement(){}

        public Node ParsedStatement { get; set; }

        public StatementType StatementType { get; set; }
    }
}
