/*
 * Plans a combined drop-and-recreate of a function when its arguments or return type changed. The
 * statement creates the source definition, drops the target one, and is registered against the
 * source function.
 */
using System.Linq;
using Comparison;
using DatabaseObjects;
using ScriptPlanning.Interfaces;
using Comparison.Comparers.Cluster;
using Scripting.Statements.Create.Table;
using Scripting.Differences.Interfaces;

namespace ScriptPlanning
{
    public class DropRecreateFunctionPlanner : IAlterPlanner<IFunction>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IFunction> functionComparison)
        {
            var arguments = functionComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.FunctionArgument);
            // The inner check runs only when there are no arguments or all are Identical. In that
            // case, any ReturnType difference entry, whatever its status, is enough to continue.
            // So identical arguments with a changed return type still plan the statement, while
            // identical arguments with no ReturnType entry return.
            if (arguments.Count() == 0 || arguments.All(s => s.Status() == DiffStatus.Identical)) {
                if (!functionComparison.Differences.Any(d => d.DifferenceProperty == DifferenceProperty.ReturnType)) return;
            }

            var targetFunction = script.Direction == ScriptingDirection.DeployingToY ? functionComparison.Y : functionComparison.X;
            var sourceFunction = script.Direction == ScriptingDirection.DeployingToY ? functionComparison.X : functionComparison.Y;
            var dropAndRecreateStatement = new ScriptStatement(new DropRecreateFunctionStatement(scriptingOptions).Build(
                new DropAndRecreateFunction
                {
                    FunctionToCreate = sourceFunction,
                    FunctionToDrop = targetFunction
                }), StatementType.DropCreateFunction);

            script.AddScriptStatement(dropAndRecreateStatement, sourceFunction, functionComparison);     
        }
    }
}
