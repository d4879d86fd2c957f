using Scripting.ParseTree;

namespace Scripting.Statements.Create.View.ViewDefinition
{
    /// <summary>The query that defines a view or a materialized view, without its closing semicolon.</summary>
    public static class ViewQuery
    {
        public static Node Build(string query)
        {
            // Trailing semicolons and the blanks around them are removed, because Terminator adds
            // one: "SELECT 1 ;" gives "SELECT 1". Null gives empty text.
            return new Node(NonTerminalType.VIEW_QUERY, new Node((query ?? string.Empty).Trim().TrimEnd(';').TrimEnd()));
        }
    }
}
