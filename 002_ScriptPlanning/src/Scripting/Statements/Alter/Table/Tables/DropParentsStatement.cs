using Scripting.Differences.Interfaces;
using Scripting.ParseTree;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TABLE name NO INHERIT parent, one NO INHERIT a parent to drop.</summary>
    public class DropParentsStatement : Statement<DropParentsDifference>
    {
        public override Node Build(DropParentsDifference difference)
        {
            return new Node(NonTerminalType.STATEMENT,
                ParentsStatements.Build(difference.SchemaName, difference.Name, "NO INHERIT", difference.ParentsToDrop));
        }
    }
}
