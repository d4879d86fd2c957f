using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name INHERIT parent, one INHERIT a parent to add.</summary>
    public class AddParentsStatement : Statement<AddParentsDifference>
    {
        public override Node Build(AddParentsDifference difference)
        {
            return new Node(NonTerminalType.STATEMENT,
                ParentsStatements.Build(difference.SchemaName, difference.Name, "INHERIT", difference.ParentsToAdd));
        }
    }
}
