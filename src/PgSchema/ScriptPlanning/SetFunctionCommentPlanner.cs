/*
 * Plans a comment change for a function whose comment differs. It builds a temporary function that
 * copies the target's identity with the source's comment and scripts it as an object comment
 * statement.
 */
using Comparison;
using DatabaseObjects;
using ScriptPlanning.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Create.Database;
using DatabaseObjects.Postgres;

namespace ScriptPlanning
{
    public class SetFunctionCommentPlanner : IAlterPlanner<IFunction>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IFunction> functionComparison)
        {
            // Equal comments, including both null, script nothing.
            if (functionComparison.X.Comment == functionComparison.Y.Comment) return;
            
            var targetFunction = script.Direction == ScriptingDirection.DeployingToY ? functionComparison.Y : functionComparison.X;
            var newComment = script.Direction == ScriptingDirection.DeployingToY ? functionComparison.X.Comment : functionComparison.Y.Comment;
            
            // The copy keeps the target's name, base name, schema, arguments and procedure so the
            // statement names the existing function, while only the comment comes from the source.
            var functionForBuild = new Function
            {
                Name = targetFunction.Name,
                BaseName = targetFunction.BaseName,
                SchemaName = targetFunction.SchemaName,
                Arguments = targetFunction.Arguments,
                Procedure = targetFunction.Procedure,
                Comment = newComment
            };

            var scriptStatement = new ScriptStatement(new SetFunctionCommentStatement().Build(functionForBuild), StatementType.ObjectComment);
            script.AddScriptStatement(scriptStatement, targetFunction, functionComparison);     
        }
    }
}
