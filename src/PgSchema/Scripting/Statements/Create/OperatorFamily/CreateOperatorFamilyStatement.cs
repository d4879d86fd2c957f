using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.OperatorFamily
{
    /// <summary>CREATE OPERATOR FAMILY name USING access method, then its owner.</summary>
    public class CreateOperatorFamilyStatement : Statement<IOperatorFamily>
    {
        /// <summary>
        /// The owner statement needs the access method too, so its name node is the family name's
        /// text with USING and the method appended, for example the qualified name then USING
        /// btree; null options are passed.
        /// </summary>
        public override Node Build(IOperatorFamily operatorFamily)
        {
            var name = Nodes.Name(operatorFamily.SchemaName, operatorFamily.Name);
            var accessMethod = Nodes.Name(operatorFamily.AccessMethod);

            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DEFINITION, KeyWords.CREATE, "OPERATOR FAMILY", name, KeyWords.USING, accessMethod, Nodes.Terminator()),
                Nodes.Owner("OPERATOR FAMILY", new Node(name.Value + " USING " + accessMethod.Value), operatorFamily.Owner, null));
        }
    }
}
