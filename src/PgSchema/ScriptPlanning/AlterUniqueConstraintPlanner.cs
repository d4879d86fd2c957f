/*
 * Drops and re-adds every unique constraint whose sub-comparison under a table is marked
 * Different. Plan collects those sub-comparisons and returns if there are none. Otherwise it
 * builds one statement for the target table: each difference contributes its target-side object to
 * the drop list and its source-side object to the add list. Because both lists are projected from
 * the same sequence, entry i of each refers to the same constraint pair. The statement is then
 * registered on the plan against the target table.
 */
using System.Collections.Generic;
using System.Linq;
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;

namespace ScriptPlanning
{
    /// <summary>
    /// <para>This planner covers the case where a Unique constraint is different in the source DB 
    /// but also exists in the target DB. In this case we drop and re-add the constraint to ensure 
    /// that it matches the source DB.</para>
    /// </summary>
    public class AlterUniqueConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // Different is not tied to one side, so the same sub-comparisons are chosen whichever
            // way the deployment runs.
            var uniqueConstraints = FindDifferentUniqueConstraints(tableComparison, script.Direction);
            if (uniqueConstraints.Count() == 0)
                return;

            var table = script.Direction == ScriptingDirection.DeployingToY
                ? tableComparison.Y
                : tableComparison.X;

            var scriptStatement = new ScriptStatement(
                new AlterUniqueConstraintStatement().Build(
                    new AlterUniqueConstraintsDifference
                    {
                        Name = table.Name,
                        SchemaName = table.SchemaName,
                        ConstraintsToDrop = uniqueConstraints
                            .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                                ? d.YObject
                                : d.XObject) as IUniqueConstraint)
                            .ToList(),
                        ConstraintsToAdd = uniqueConstraints
                            .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                                ? d.XObject
                                : d.YObject) as IUniqueConstraint)
                            .ToList()
                    }),
                StatementType.AlterUniqueConstraint
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }

        private List<Comparison.Comparison> FindDifferentUniqueConstraints(Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            return tableComparison.SubComparisons.Where(s => 
                s.ComparisonObjectType == ComparisonObjectType.UniqueConstraint
                && s.Status() == DiffStatus.Different).ToList();
        }
    }
}
