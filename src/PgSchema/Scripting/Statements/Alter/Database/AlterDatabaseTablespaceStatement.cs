using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.ScriptableDifferences.Interfaces;

namespace Scripting.Statements.Alter.Database
{
    /// <summary>ALTER DATABASE name SET TABLESPACE new_tablespace; the database is DatabaseToAlter, or Name where that is not given.</summary>
    public class AlterDatabaseTablespaceStatement : Statement<IDatabaseTablespaceDifference>
    {
        /// <summary>
        /// Moves the database to NewTablespaceName.
        /// </summary>
        public override Node Build(IDatabaseTablespaceDifference difference)
        {
            // Both null and an empty DatabaseToAlter fall back to Name, so the statement always
            // names a database.
            var database = string.IsNullOrEmpty(difference.DatabaseToAlter) ? difference.Name : difference.DatabaseToAlter;

            return new Node(NonTerminalType.STATEMENT, AlterParts.Alter(KeyWords.DATABASE, Nodes.Name(database),
                new[] { new Node(NonTerminalType.SET, KeyWords.SET, KeyWords.TABLESPACE, Nodes.Name(difference.NewTablespaceName)) }));
        }
    }
}
