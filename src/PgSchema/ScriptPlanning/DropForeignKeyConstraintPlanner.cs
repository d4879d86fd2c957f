/*
 * Drops foreign key constraints that exist only on the target side of a table comparison. The
 * finder keeps sub-comparisons of type ForeignKeyConstraint whose status marks them as present
 * only in the deployment target. Plan turns the target-side objects of those into the drop list of
 * a single statement for the target table and registers it on the plan. Nothing is emitted when no
 * such constraint is found.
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
    /// This planner covers the case where:
    /// 1. A foreign key constraint exists in the target DB but not the source DB.
    /// </summary>
    public class DropForeignKeyConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            var fkConstraints = FindDeletedFkConstraints(tableComparison, script.Direction);
            if (fkConstraints.Count() == 0)
                return;

            var table = script.Direction == ScriptingDirection.DeployingToY
                ? tableComparison.Y
                : tableComparison.X;

            var scriptStatement = new ScriptStatement(
                new DropForeignKeyConstraintStatement().Build(
                    new DropForeignKeyConstraintsDifference
                    {
                        Name = table.Name,
                        SchemaName = table.SchemaName,
                        ConstraintsToDrop = fkConstraints
                            .Select(d => (script.Direction == ScriptingDirection.DeployingToY
                                ? d.YObject
                                : d.XObject) as IForeignKeyConstraint)
                            .ToList()
                    }),
                StatementType.DropFkConstraint
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }

        private List<Comparison.Comparison> FindDeletedFkConstraints(Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // When deploying to Y the target is Y, so OnlyInY is selected; deploying to X selects
            // OnlyInX. Example: deploying to Y with fk_a on both tables and fk_b only on Y, only
            // fk_b matches.
            return tableComparison.SubComparisons.Where(s => 
                s.ComparisonObjectType == ComparisonObjectType.ForeignKeyConstraint
                && s.Status() == (direction == ScriptingDirection.DeployingToY ? OnlyInY : OnlyInX)).ToList();
        }
    }
}
