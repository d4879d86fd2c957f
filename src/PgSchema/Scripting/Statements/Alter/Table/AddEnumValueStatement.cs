using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Alter.Table
{
    /// <summary>ALTER TYPE name ADD VALUE IF NOT EXISTS 'label': the label goes after the enum's last one.</summary>
    public class AddEnumValueStatement : Statement<AddEnumValueDifference>
    {
        /// <summary>
        /// IF NOT EXISTS means running the script again does not fail on a label the enum already
        /// has.
        /// </summary>
        public override Node Build(AddEnumValueDifference difference)
        {
            // The label is written as a string constant, not a name, because ADD VALUE takes a
            // quoted literal.
            return new Node(NonTerminalType.STATEMENT, AlterParts.Alter(KeyWords.TYPE, Nodes.Name(difference.SchemaName, difference.Name),
                new Node[] { KeyWords.ADD, "VALUE", KeyWords.IF, KeyWords.NOT, KeyWords.EXISTS, Nodes.StringConstant(difference.EnumValueToAdd) }));
        }
    }
}
