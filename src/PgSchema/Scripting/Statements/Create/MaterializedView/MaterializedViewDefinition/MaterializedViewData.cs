using System.Collections.Generic;
using Scripting.ParseTree;

namespace Scripting.Statements.Create.MaterializedView.MaterializedViewDefinition
{
    /// <summary>WITH DATA or WITH NO DATA: whether a materialized view is filled.</summary>
    public static class MaterializedViewData
    {
        public static IEnumerable<Node> Build(bool withData)
        {
            yield return KeyWords.WITH;
            // False inserts NO, giving WITH NO DATA, so the view is created without being
            // populated.
            if (!withData)
            {
                yield return "NO";
            }
            yield return "DATA";
        }
    }
}
