/*
 * Builds the script for a foreign server. CREATE SERVER name comes with optional TYPE and VERSION,
 * the FOREIGN DATA WRAPPER it uses and its generic options. An owner change and grants follow, all
 * wrapped in one statement node.
 */
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.DataWrapper;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.ForeignServer
{
    /// <summary>CREATE SERVER, with its owner and privileges.</summary>
    public class CreateServerStatement : Statement<IForeignServer>
    {
        private readonly ScriptingOptions scriptingOptions;

        public CreateServerStatement(ScriptingOptions scriptingOptions)
        {
            // A null options argument is replaced by a fresh default instance, so Nodes.Owner
            // always receives an object from this class.
            this.scriptingOptions = scriptingOptions ?? new ScriptingOptions();
        }

        public override Node Build(IForeignServer obj)
        {
            var name = Nodes.Name(obj.Name);

            // TYPE and VERSION are only checked against null, so an empty string still writes the
            // clause with an empty constant.
            var create = new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, KeyWords.SERVER, name,
                obj.Type == null ? null : new Node(NonTerminalType.FOREIGN_SERVER_TYPE, KeyWords.TYPE, Nodes.StringConstant(obj.Type)),
                obj.Version == null ? null : new Node(NonTerminalType.FOREIGN_SERVER_VERSION, "VERSION", Nodes.StringConstant(obj.Version)),
                KeyWords.FOREIGN, "DATA WRAPPER", Nodes.Name(obj.ForeignDataWrapper),
                GenericOptions.Build(obj.Options, NonTerminalType.FOREIGN_SERVER_OPTIONS),
                Nodes.Terminator());

            // The CREATE part is nested as the first child of an outer statement so the owner and
            // privilege statements follow its terminator.
            return new Node(NonTerminalType.STATEMENT,
                create,
                Nodes.Owner(KeyWords.SERVER.DisplayName, name, obj.Owner, scriptingOptions),
                Nodes.Privileges("FOREIGN SERVER", name, obj.Privileges));
        }
    }
}
