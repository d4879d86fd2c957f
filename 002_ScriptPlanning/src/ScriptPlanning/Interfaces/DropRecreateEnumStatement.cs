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
    public class DropRecreateEnumStatement : Statement<DropAndRecreateEnum>
    {
        private readonly ScriptingOptions m_ScriptingOptions;

        public DropRecreateEnumStatement(ScriptingOptions scriptingOptions)
        {
            m_ScriptingOptions = scriptingOptions;
        }

        public override Node Build(DropAndRecreateEnum difference)
        {
            var nodes = new List<Node>
            {
                new Node(NonTerminalType.DROP, KeyWords.DROP, KeyWords.TYPE, Nodes.Name(difference.EnumToDrop.SchemaName, difference.EnumToDrop.Name), Nodes.Terminator())
            };
            nodes.AddRange(new CreateEnumStatement(m_ScriptingOptions).Build(difference.EnumToCreate).Children);

            return new Node(NonTerminalType.STATEMENT, nodes);
        }
    }
}
