/*
 * Plans a single combined drop-and-recreate statement for an enum when the deployment would remove
 * any of its labels. The source enum is the one created and the target enum is the one dropped,
 * and the statement is registered against the source enum.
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
    public class DropRecreateEnumPlanner : IAlterPlanner<IEnum>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IEnum> enumComparison)
        {
            var labels = enumComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.EnumLabel);
            // Deploying to Y drops labels that exist only in Y; in the other direction, labels
            // that exist only in X are dropped.
            DiffStatus droppedStatus = script.Direction == ScriptingDirection.DeployingToY ? DiffStatus.OnlyInY : DiffStatus.OnlyInX;
            // Returns when the enum has no label comparisons or none would be dropped, so adding
            // labels alone yields no statement here.
            if (labels.Count() == 0 || !labels.Any(s => s.Status() == droppedStatus)) return;

            var targetEnum = script.Direction == ScriptingDirection.DeployingToY ? enumComparison.Y : enumComparison.X;
            var sourceEnum = script.Direction == ScriptingDirection.DeployingToY ? enumComparison.X : enumComparison.Y;
            var dropAndRecreateStatement = new ScriptStatement(new DropRecreateEnumStatement(scriptingOptions).Build(
                new DropAndRecreateEnum
                {
                    EnumToCreate = sourceEnum,
                    EnumToDrop = targetEnum
                }), StatementType.DropCreateEnum);

            script.AddScriptStatement(dropAndRecreateStatement, sourceEnum, enumComparison);     
        }
    }
}
