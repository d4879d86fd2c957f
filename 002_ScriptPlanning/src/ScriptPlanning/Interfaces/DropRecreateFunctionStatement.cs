using System.Collections.Generic;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.ParseTree.Utils;
using Scripting.Statements.Create.Function;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning.Interfaces
{
    /// <summary>DROP FUNCTION (or PROCEDURE) of FunctionToDrop by its argument types, then the CREATE of FunctionToCreate with its owner, comment and privileges.</summary>
    public class DropRecreateFunctionStatement : Statement<DropAndRecreateFunction>
    {
        private readonly ScriptingOptions m_ScriptingOptions;

        public DropRecreateFunctionStatement(ScriptingOptions scriptingOptions)
        {
            m_ScriptingOptions = scriptingOptions;
        }

        public override Node Build(DropAndRecreateFunction difference)
        {
            var toDrop = difference.FunctionToDrop;
            var nodes = new List<Node>
            {
                new Node(NonTerminalType.DROP,
                    KeyWords.DROP,
                    toDrop.Procedure ? KeyWords.PROCEDURE : KeyWords.FUNCTION,
                    CreateFunctionStatement.Signature(toDrop, toDrop.Arguments ?? new List<IFunctionArgument>()),
                    Nodes.Terminator())
            };
            nodes.AddRange(new CreateFunctionStatement(m_ScriptingOptions).Build(difference.FunctionToCreate).Children);

            return new Node(NonTerminalType.STATEMENT, nodes);
        }
    }
}
