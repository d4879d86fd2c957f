/*
 * Scripts CREATE FOREIGN DATA WRAPPER with optional HANDLER, VALIDATOR and OPTIONS clauses,
 * followed by owner and privilege statements under one statement node. GenericOptions is a public
 * helper that turns catalog option strings of the form name=value into an OPTIONS list.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.DataWrapper
{
    /// <summary>CREATE FOREIGN DATA WRAPPER, with its owner and privileges.</summary>
    public class CreateForeignDataWrapperStatement : Statement<IForeignDataWrapper>
    {
        private readonly ScriptingOptions scriptingOptions;

        public CreateForeignDataWrapperStatement(ScriptingOptions scriptingOptions)
        {
            // A null options argument is replaced by default options before it reaches
            // Nodes.Owner.
            this.scriptingOptions = scriptingOptions ?? new ScriptingOptions();
        }

        public override Node Build(IForeignDataWrapper obj)
        {
            // One kind string serves the CREATE, owner and privilege parts, so all three name the
            // object the same way.
            const string kind = "FOREIGN DATA WRAPPER";
            var name = Nodes.Name(obj.Name);

            // Handler and validator are left out when null or empty, and GenericOptions gives null
            // when there are no options.
            var create = new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, kind, name,
                string.IsNullOrEmpty(obj.Handler) ? null : new Node(NonTerminalType.FDW_HANDLER, "HANDLER", Nodes.Name(obj.Handler)),
                string.IsNullOrEmpty(obj.Validator) ? null : new Node(NonTerminalType.FDW_VALIDATOR, "VALIDATOR", Nodes.Name(obj.Validator)),
                GenericOptions.Build(obj.Options),
                Nodes.Terminator());

            return new Node(NonTerminalType.STATEMENT,
                create,
                Nodes.Owner(kind, name, obj.Owner, scriptingOptions),
                Nodes.Privileges(kind, name, obj.Privileges, NonTerminalType.FDW_PRIVILEGES, NonTerminalType.FDW_PRIVILEGE));
        }
    }

    /// <summary>OPTIONS ( name 'value' , ... ) from catalog options written name=value; null where there are none.</summary>
    public static class GenericOptions
    {
        public static Node Build(IEnumerable<string> options, NonTerminalType nodeType = NonTerminalType.OPTIONS)
        {
            // Null and empty entries are dropped; if none remain, null is returned, so no empty
            // OPTIONS () is written.
            var items = (options ?? Enumerable.Empty<string>()).Where(o => !string.IsNullOrEmpty(o)).ToList();
            if (items.Count == 0)
            {
                return null;
            }

            var optionNodes = items.Select(o =>
            {
                // The split is at the first '=': "host=db1" gives host 'db1', "a=b=c" gives a
                // 'b=c', and "flag" without '=' gives flag with an empty string.
                var equals = o.IndexOf('=');
                var key = equals < 0 ? o : o.Substring(0, equals);
                var value = equals < 0 ? string.Empty : o.Substring(equals + 1);
                return new Node(NonTerminalType.OPTION, Nodes.Name(key), Nodes.StringConstant(value));
            });

            return new Node(nodeType, new Node[] { KeyWords.OPTIONS, "(" }
                .Concat(Nodes.CommaSeparated(optionNodes))
                .Concat(new Node[] { ")" }));
        }
    }
}
