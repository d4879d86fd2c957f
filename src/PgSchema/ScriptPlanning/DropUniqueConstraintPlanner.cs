/*
 * Drops unique constraints that are found only in the deployment target's table.
 * FindDeletedUniqueConstraints keeps sub-comparisons of type UniqueConstraint with status OnlyInY
 * when deploying to Y, or OnlyInX otherwise. Plan projects the target-side object of each into the
 * drop list of one statement for the target table, then registers it on the plan. If none match,
 * Plan returns without adding anything.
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
    /// This planner covers the case where a unique constraint is present on the
    /// target DB but is missing from the source DB.
    /// </summary>
    public class DropUniqueConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            var uniqueConstraints = FindDeletedUniqueConstraints(tableComparison, script.Direction);
            if (uniqueConstraints.Count() == 0)
                return;

            var table = script.Direction == ScriptingDirection.DeployingToY
                ? tableComparison.Y
                : tableComparison.X;

            var scriptStatement = new ScriptStatement(
                new DropUniqueConstraintStatement().Build(
                    new DropUniqueConstraintsDifference
                    {
                        Name = table.Name,
                        SchemaName = table.SchemaName,
                        ConstraintsToDrop = uniqueConstraints
                            .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                                ? d.YObject
                                : d.XObject) as IUniqueConstraint)
                            .ToList()
                    }),
                StatementType.DropUniqueConstraint
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }

        private List<Comparison.Comparison> FindDeletedUniqueConstraints(Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // Example: deploying to Y with uq_a on both tables and uq_b only on Y, only uq_b has
            // status OnlyInY and is dropped; uq_a has another status and is not selected here.
            return tableComparison.SubComparisons.Where(s => 
                s.ComparisonObjectType == ComparisonObjectType.UniqueConstraint
                && s.Status() == (direction == ScriptingDirection.DeployingToY ? OnlyInY : OnlyInX)).ToList();
        }
    }
}
