/*
 * Builds ALTER DATABASE old RENAME TO new as one STATEMENT node: both names are quoted by
 * Nodes.Name, and the RENAME clause is its own RENAME node.
 */
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.ScriptableDifferences.Interfaces;

namespace Scripting.Statements.Alter.Database
{
    /// <summary>ALTER DATABASE name RENAME TO new_name.</summary>
    public class AlterDatabaseNameStatement : Statement<IDatabaseNameDifference>
    {
        public override Node Build(IDatabaseNameDifference difference)
        {
            return new Node(NonTerminalType.STATEMENT, AlterParts.Alter(KeyWords.DATABASE, Nodes.Name(difference.Name),
                new[] { new Node(NonTerminalType.RENAME, KeyWords.RENAME, KeyWords.TO, Nodes.Name(difference.NewNameValue)) }));
        }
    }
}
