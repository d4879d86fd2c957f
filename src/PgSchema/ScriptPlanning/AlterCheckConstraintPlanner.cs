/*
 * Emits one drop-and-re-add statement per table for every check constraint whose sub-comparison is
 * marked Different. Plan gathers the matching sub-comparisons and stops if there are none. It then
 * picks the deployment target table: Y when deploying to Y, otherwise X. Each difference
 * contributes its target-side object as a constraint to drop and its source-side object as a
 * constraint to add, so the two lists line up index by index. The built statement is registered on
 * the plan against the target table.
 */
using System.Collections.Generic;
using System.Linq;
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using static Comparison.DiffStatus;

namespace ScriptPlanning
{
    /// <summary>
    /// This planner covers the case where a check constraint differs between the source DB
    /// and the target DB. The constraint is dropped and re-added so that it matches the source DB.
    /// </summary>
    public class AlterCheckConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // Different is not tied to one side the way OnlyInX or OnlyInY are, so the same
            // sub-comparisons are chosen whichever way the deployment runs.
            var checkConstraints = FindDifferentCheckConstraints(tableComparison, script.Direction);
            if (checkConstraints.Count() == 0)
                return;

            var table = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.Y 
                : tableComparison.X;

            // Both lists are projected from the same differences. With DeployingToY, YObject is
            // dropped and XObject is added; deploying to X swaps them.
            var scriptStatement = new ScriptStatement(
                new AlterCheckConstraintStatement().Build(
                new AlterCheckConstraintsDifference
                {
                    Name = table.Name,
                    SchemaName = table.SchemaName,
                    ConstraintsToDrop = checkConstraints
                        .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                            ? d.YObject
                            : d.XObject) as ICheckConstraint)
                        .ToList(),
                    ConstraintsToAdd = checkConstraints
                        .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                            ? d.XObject
                            : d.YObject) as ICheckConstraint)
                        .ToList()
                }),
                StatementType.AlterCheckConstraint
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }

        private List<Comparison.Comparison> FindDifferentCheckConstraints(Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            return tableComparison.SubComparisons.Where(s 
                => s.ComparisonObjectType == ComparisonObjectType.CheckConstraint
                && s.Status() == Different).ToList();
        }
    }
}
