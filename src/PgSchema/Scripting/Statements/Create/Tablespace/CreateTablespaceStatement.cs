/*
 * Builds the CREATE TABLESPACE script for one tablespace. The CREATE statement carries its
 * LOCATION string and an optional WITH list, and the owner, comment and privilege parts follow it
 * as siblings under one STATEMENT node. Only the owner part receives the scripting options.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;

namespace Scripting.Statements.Create.Tablespace
{
    /// <summary>CREATE TABLESPACE with its location and options, followed by its owner, comment and privileges.</summary>
    public class CreateTablespaceStatement : Statement<ITableSpace>
    {
        private readonly ScriptingOptions scriptingOptions;

        public CreateTablespaceStatement(ScriptingOptions scriptingOptions)
        {
            this.scriptingOptions = scriptingOptions;
        }

        public override Node Build(ITableSpace tableSpace)
        {
            // The name node is built once and reused by the create, owner, comment and privilege
            // parts.
            var name = Nodes.Name(tableSpace.Name);

            return new Node(NonTerminalType.STATEMENT,
                KeyWords.CREATE, KeyWords.TABLESPACE, name,
                "LOCATION", Nodes.StringConstant(tableSpace.Location),
                Options(tableSpace),
                Nodes.Terminator(),
                Nodes.Owner("TABLESPACE", name, tableSpace.Owner, scriptingOptions),
                Nodes.Comment("TABLESPACE", name, tableSpace.Comment),
                Nodes.Privileges("TABLESPACE", name, tableSpace.Privileges));
        }

        private static Node Options(ITableSpace tableSpace)
        {
            // Null Options counts as empty, and entries that are null, empty or lack '=' are
            // dropped. Each kept entry is split at its first '=', so "seq_page_cost=1.1" becomes
            // seq_page_cost, =, 1.1, and "a=b=c" becomes a, =, b=c.
            var options = (tableSpace.Options ?? new List<string>())
                .Where(o => !string.IsNullOrEmpty(o) && o.Contains('='))
                .Select(o => new Node(NonTerminalType.OPTION,
                    o.Substring(0, o.IndexOf('=')), "=", o.Substring(o.IndexOf('=') + 1)))
                .ToList();
            // Returning null when no entry survives keeps an empty WITH () out of the statement.
            if (options.Count == 0)
            {
                return null;
            }
            return new Node(NonTerminalType.OPTIONS,
                new Node[] { KeyWords.WITH, "(" }
                    .Concat(Nodes.CommaSeparated(options))
                    .Concat(new Node[] { ")" }));
        }
    }
}
