/*
 * Plans additions of new labels to an enum that exists on both sides, as long as the deployment
 * only adds labels. It reads the enum's label sub-comparisons and uses the script direction to
 * decide which side is the source and which is the target. It then emits one add-value statement
 * per new label and registers each one on the script plan against the target enum. If any label
 * would be dropped, it plans nothing.
 */
using Comparison;
using DatabaseObjects;
using System.Linq;
using Scripting.Statements.Create.Database;
using ScriptPlanning.Interfaces;
using Scripting.Statements.Create.Table;
using Scripting.Statements.Alter.Table;
using Scripting.Differences.Interfaces;
using Comparison.Comparers.Cluster;

namespace ScriptPlanning
{    
    public class AddEnumValuePlanner : IAlterPlanner<IEnum>
    {
        public void Plan(ScriptPlan script, ScriptingOptions? scriptingOptions, Comparison<IEnum> enumComparison)
        {

            // Deploying to Y makes X the source, so labels only in X are new and labels only in Y
            // would be dropped; the other direction swaps both statuses.
            DiffStatus newStatus = script.Direction == ScriptingDirection.DeployingToY ? DiffStatus.OnlyInX : DiffStatus.OnlyInY;
            DiffStatus droppedStatus = script.Direction == ScriptingDirection.DeployingToY ? DiffStatus.OnlyInY : DiffStatus.OnlyInX;
            var labelsWithNewStatus = enumComparison.SubComparisons.ToList().Where(s =>
                s.ComparisonObjectType == ComparisonObjectType.EnumLabel
                && s.Status() == newStatus);

            // Returns when no label is new, or when any label would be dropped, since adding
            // values alone cannot remove a label.
            if (labelsWithNewStatus.Count() == 0 || enumComparison.SubComparisons.Any(s =>
                s.ComparisonObjectType == ComparisonObjectType.EnumLabel
                && s.Status() == droppedStatus)) return;

            
            var targetEnum = script.Direction == ScriptingDirection.DeployingToY ? enumComparison.Y : enumComparison.X;
            // A new label exists on one side only, so whichever object is non-null supplies the
            // label name.
            var enumValuesToAdd = labelsWithNewStatus.Select(e => e.XObject ?? e.YObject);
            var alterEnumStatement = new AddEnumValueStatement();
            // One statement per new label, all built by the same builder and all naming the target
            // enum's schema and name.
            foreach (var addEnumValue in enumValuesToAdd)
            {
                var scriptStatement = new ScriptStatement(alterEnumStatement.Build(
                            new AddEnumValueDifference
                            {
                                Name = targetEnum.Name,
                                SchemaName = targetEnum.SchemaName,
                                EnumValueToAdd = addEnumValue.Name
                            }), StatementType.AlterEnum);

                script.AddScriptStatement(scriptStatement, targetEnum, enumComparison);    
            }
        }
    }
}
