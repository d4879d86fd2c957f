/*
 * Scripts CREATE CONVERSION, with DEFAULT only when the conversion is flagged as default, then the
 * owner statement for the same name.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;

namespace Scripting.Statements.Create.Conversion
{
    /// <summary>CREATE [DEFAULT] CONVERSION name FOR source TO destination FROM function, then its owner.</summary>
    public class CreateConversionStatement : Statement<IConversion>
    {
        public override Node Build(IConversion conversion)
        {
            var name = Nodes.Name(conversion.SchemaName, conversion.Name);

            // The encodings are written as string constants and the function name as given; the
            // null for a non-default conversion leaves DEFAULT out, and the cast to Node gives
            // both branches one type.
            return new Node(NonTerminalType.STATEMENT,
                new Node(NonTerminalType.DEFINITION,
                    KeyWords.CREATE,
                    conversion.Default ? (Node)KeyWords.DEFAULT : null,
                    "CONVERSION",
                    name,
                    KeyWords.FOR,
                    Nodes.StringConstant(conversion.SourceEncoding),
                    KeyWords.TO,
                    Nodes.StringConstant(conversion.DestinationEncoding),
                    KeyWords.FROM,
                    new Node(conversion.Function),
                    Nodes.Terminator()),
                Nodes.Owner("CONVERSION", name, conversion.Owner, null));
        }
    }
}
