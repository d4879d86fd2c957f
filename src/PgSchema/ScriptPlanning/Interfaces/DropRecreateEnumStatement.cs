/*
 * Supplies the two halves of a drop-and-recreate for an enum type to DropRecreateStatement: the
 * object part of the drop and the full create statement.
 */
using System.Collections.Generic;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Type;

namespace ScriptPlanning.Interfaces
{
    /// <summary>DROP TYPE of EnumToDrop, then CREATE TYPE ... AS ENUM of EnumToCreate with its owner and comment.</summary>
    public class DropRecreateEnumStatement : DropRecreateStatement<DropAndRecreateEnum>
    {
        public DropRecreateEnumStatement(ScriptingOptions scriptingOptions)
            : base(scriptingOptions)
        {
        }

        protected override IEnumerable<Node> Dropped(DropAndRecreateEnum difference)
        {
            // Returns just TYPE and the schema-qualified name of EnumToDrop; nothing about
            // EnumToCreate is used here.
            return new Node[] { KeyWords.TYPE, Nodes.Name(difference.EnumToDrop.SchemaName, difference.EnumToDrop.Name) };
        }

        protected override Node Create(DropAndRecreateEnum difference)
        {
            // The create side reuses CreateEnumStatement with the same ScriptingOptions, so it
            // matches a plain create of EnumToCreate.
            return new CreateEnumStatement(ScriptingOptions).Build(difference.EnumToCreate);
        }
    }
}
