/*
 * Scripts database renames. For each database comparison whose Name property differs, it builds an
 * alter-name statement and adds it to the plan together with the comparison and its name
 * difference.
 */
using System;
using System.Linq;
using Comparison;
using Comparison.Comparers.Cluster;
using Scripting;
using Scripting.Differences;
using Scripting.ScriptableDifferences.Interfaces;
using Scripting.Statements;
using Scripting.Statements.Create.Table;
using Comparing.ComparableDatabaseObjects.Interfaces;
using IDifference = Comparison.IDifference;

namespace ScriptPlanning
{
    public class RenameDatabasePlanner : Planner
    {
        public override void Plan(ScriptPlan script, ScriptingOptions scriptingOptions)
        {
            var differentObjects = ObjectsToBeAltered<IDatabase>(script)
                .Where(d => d.Differences.Any(diff => diff.DifferenceProperty == DifferenceProperty.Name && diff.Status == DiffStatus.Different));

            foreach (var d in differentObjects)
            {
                // The filter above guarantees that a Name difference exists, so First finds one;
                // the first Name difference in the list is the one used.
                var difference = d.Differences
                    .First(diff => diff.DifferenceProperty == DifferenceProperty.Name) as Comparison.Difference.Difference<IDatabase>;

                // Unless deploying to Y, the X database is renamed to Y's name: with X named sales
                // and Y named sales2, deploying to X gives Name sales and NewNameValue sales2.
                // Deploying to Y swaps the two values.
                var scriptableAlterNameDifference = new DatabaseNameDifference()
                {
                    NewNameValue = script.Direction != ScriptingDirection.DeployingToY ? difference.YValue as string : difference.XValue as string,
                    Name = script.Direction != ScriptingDirection.DeployingToY ? difference.XValue as string : difference.YValue as string

                };

                var scriptableAlterStatement = new Scripting.Statements.Alter.Database.AlterDatabaseNameStatement();
                script.AddScriptStatement(
                    new ScriptStatement(scriptableAlterStatement.Build(scriptableAlterNameDifference), StatementType.AlterDatabaseName),
                    script.Direction != ScriptingDirection.DeployingToY ? difference.X : difference.Y, d, new[] { difference });
            }
        }
    }
}
