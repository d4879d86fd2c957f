/*
 * Builds a view script as children of one STATEMENT node. The order is the CREATE [OR REPLACE]
 * VIEW statement, then ALTER VIEW column defaults, the view comment, column comments, the owner
 * and the privileges. Each helper returns null when it has nothing to write. The OR REPLACE choice
 * and the scripting options are fixed for each instance in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.View.ViewDefinition;

namespace Scripting.Statements.Create.View
{
    /// <summary>CREATE [OR REPLACE] VIEW with its column defaults, comments, owner and privileges.</summary>
    public class CreateViewStatement : Statement<IView>
    {
        private readonly ScriptingOptions scriptingOptions;
        /// <summary>
        /// When true, OR REPLACE follows CREATE in every view this instance builds.
        /// </summary>
        private readonly bool orReplace;

        public CreateViewStatement(ScriptingOptions scriptingOptions, bool orReplace)
        {
            this.scriptingOptions = scriptingOptions;
            this.orReplace = orReplace;
        }

        public override Node Build(IView view)
        {
            // Privileges use the TABLE object kind but are tagged with view privilege node types,
            // while the owner and comment use VIEW.
            return new Node(NonTerminalType.STATEMENT,
                CreateView(view),
                ColumnDefaults(view),
                Nodes.Comment("VIEW", Nodes.Name(view.SchemaName, view.Name), view.Comment),
                ColumnComments(view),
                Nodes.Owner("VIEW", Nodes.Name(view.SchemaName, view.Name), view.Owner, scriptingOptions),
                Nodes.Privileges("TABLE", Nodes.Name(view.SchemaName, view.Name), view.Privileges, NonTerminalType.VIEW_PRIVILEGES, NonTerminalType.VIEW_PRIVILEGE));
        }

        private Node CreateView(IView view)
        {
            var nodes = new List<Node> { KeyWords.CREATE };
            if (orReplace)
            {
                nodes.Add(KeyWords.OR);
                nodes.Add("REPLACE");
            }
            nodes.Add(KeyWords.VIEW);
            nodes.Add(new Node(NonTerminalType.VIEW_NAME, Nodes.Name(view.SchemaName, view.Name)));
            // WITH (...) is written only for a non-empty Options list, and each option string is
            // written as given.
            if (view.Options != null && view.Options.Count > 0)
            {
                nodes.Add(KeyWords.WITH);
                nodes.Add("(");
                nodes.AddRange(Nodes.CommaSeparated(view.Options.Select(o => new Node(o))));
                nodes.Add(")");
            }
            nodes.Add(KeyWords.AS);
            nodes.Add(ViewQuery.Build(view.Query));
            nodes.Add(Nodes.Terminator());
            return new Node(NonTerminalType.CREATE_VIEW, nodes);
        }

        /// <summary>
        /// Writes one ALTER VIEW ... ALTER COLUMN ... SET DEFAULT statement for each column with a
        /// non-empty Default, with the default text written verbatim. When no column has a default
        /// it returns null, not an empty list.
        /// </summary>
        private static Node ColumnDefaults(IView view)
        {
            var defaults = (view.Columns ?? new List<IViewColumn>())
                .Where(c => !string.IsNullOrEmpty(c.Default))
                .Select(c => new Node(NonTerminalType.ALTER_COLUMN_DEFAULT,
                    KeyWords.ALTER, KeyWords.VIEW, Nodes.Name(view.SchemaName, view.Name), KeyWords.ALTER, KeyWords.COLUMN, Nodes.Name(c.Name),
                    KeyWords.SET, KeyWords.DEFAULT, c.Default, Nodes.Terminator()))
                .ToList();
            return defaults.Count == 0 ? null : new Node(NonTerminalType.LIST, defaults);
        }

        /// <summary>
        /// Comments that Nodes.Comment returns as null are filtered out. If none remain, the method
        /// returns null, so no empty COLUMN_COMMENTS node is added.
        /// </summary>
        private static Node ColumnComments(IView view)
        {
            var comments = (view.Columns ?? new List<IViewColumn>())
                .Select(c => Nodes.Comment("COLUMN", new Node(Nodes.Name(view.SchemaName, view.Name).Value + "." + Nodes.QuoteName(c.Name)), c.Comment, NonTerminalType.COLUMN_COMMENT))
                .Where(c => c != null)
                .ToList();
            return comments.Count == 0 ? null : new Node(NonTerminalType.COLUMN_COMMENTS, comments);
        }
    }
}
