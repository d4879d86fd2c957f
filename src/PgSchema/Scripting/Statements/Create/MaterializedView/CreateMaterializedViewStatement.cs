/*
 * Builds the script for a materialized view as one statement node. It holds CREATE MATERIALIZED
 * VIEW name with an optional TABLESPACE, then AS with the query from ViewQuery and WITH DATA or
 * WITH NO DATA from MaterializedViewData. A terminator, an owner change and a comment follow. The
 * parameterless constructor chains to the other with null options.
 */
using System.Collections.Generic;
using DatabaseObjects;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.MaterializedView.MaterializedViewDefinition;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.View.ViewDefinition;

namespace Scripting.Statements.Create.MaterializedView
{
    /// <summary>CREATE MATERIALIZED VIEW ... WITH [NO] DATA with its owner and comment.</summary>
    public class CreateMaterializedViewStatement : Statement<IMaterializedView>
    {
        private readonly ScriptingOptions scriptingOptions;

        /// <summary>
        /// Null options are stored and handed unchanged to Nodes.Owner.
        /// </summary>
        public CreateMaterializedViewStatement()
            : this(null)
        {
        }

        public CreateMaterializedViewStatement(ScriptingOptions scriptingOptions)
        {
            this.scriptingOptions = scriptingOptions;
        }

        public override Node Build(IMaterializedView view)
        {
            // One schema-qualified name node is used by the CREATE, the owner change and the
            // comment.
            var name = Nodes.Name(view.SchemaName, view.Name);
            var nodes = new List<Node>
            {
                KeyWords.CREATE,
                KeyWords.MATERIALIZED,
                KeyWords.VIEW,
                new Node(NonTerminalType.MATERIALIZED_VIEW_NAME, name)
            };
            if (!string.IsNullOrEmpty(view.Tablespace))
            {
                nodes.Add(new Node(NonTerminalType.TABLESPACE, KeyWords.TABLESPACE, Nodes.Name(view.Tablespace)));
            }
            nodes.Add(KeyWords.AS);
            nodes.Add(ViewQuery.Build(view.Query));
            // WithData false writes WITH NO DATA, so the view is created empty and must be
            // refreshed before it can be queried.
            nodes.AddRange(MaterializedViewData.Build(view.WithData));
            // The terminator closes the CREATE before the owner and comment statements are
            // appended.
            nodes.Add(Nodes.Terminator());

            nodes.Add(Nodes.Owner("MATERIALIZED VIEW", name, view.Owner, scriptingOptions));
            nodes.Add(Nodes.Comment("MATERIALIZED VIEW", name, view.Comment));

            return new Node(NonTerminalType.STATEMENT, nodes);
        }
    }
}
