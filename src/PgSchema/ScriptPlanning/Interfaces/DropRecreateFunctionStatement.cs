/*
 * Supplies DropRecreateStatement with the object part of the drop and the full create statement
 * when a function or procedure is dropped and recreated.
 */
using System.Collections.Generic;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.ParseTree;
using Scripting.Statements.Create.Function;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning.Interfaces
{
    /// <summary>DROP FUNCTION (or PROCEDURE) of FunctionToDrop by its argument types, then the CREATE of FunctionToCreate with its owner, comment and privileges.</summary>
    public class DropRecreateFunctionStatement : DropRecreateStatement<DropAndRecreateFunction>
    {
        public DropRecreateFunctionStatement(ScriptingOptions scriptingOptions)
            : base(scriptingOptions)
        {
        }

        protected override IEnumerable<Node> Dropped(DropAndRecreateFunction difference)
        {
            var toDrop = difference.FunctionToDrop;
            // The Procedure flag picks the keyword; a null Arguments list is replaced by an empty
            // one so Signature is never handed null.
            return new Node[]
            {
                toDrop.Procedure ? KeyWords.PROCEDURE : KeyWords.FUNCTION,
                CreateFunctionStatement.Signature(toDrop, toDrop.Arguments ?? new List<IFunctionArgument>())
            };
        }

        protected override Node Create(DropAndRecreateFunction difference)
        {
            // Building the create through CreateFunctionStatement with the same options keeps it
            // identical to a fresh create of FunctionToCreate.
            return new CreateFunctionStatement(ScriptingOptions).Build(difference.FunctionToCreate);
        }
    }
}
