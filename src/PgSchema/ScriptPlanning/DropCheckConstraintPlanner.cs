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
    /// This planner covers the case where a check constraint exists in the target DB
    /// but not in the source DB, so it is dropped from the target.
    /// </summary>
    public class DropCheckConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // When deploying to Y, Y is the target, so the constraints to drop come from the Y
            // side; otherwise they come from X. Objects that are not an ICheckConstraint become
            // null through 'as' and are removed below.
            var checkConstraints = FindDeletedCheckConstraints(tableComparison, script.Direction)
                .Select(d => (script.Direction == ScriptingDirection.DeployingToY 
                    ? d.YObject : d.XObject) as ICheckConstraint)
                .ToList();

            // Remove all null items:
            checkConstraints = checkConstraints.Where(c => c != null).ToList();

            // If nothing is left to drop, no statement is planned.
            if (checkConstraints.Count() == 0)
                return;
            
            var table = script.Direction == ScriptingDirection.DeployingToY 
                ? tableComparison.Y 
                : tableComparison.X;

            var scriptStatement = new ScriptStatement(
                new DropCheckConstraintStatement().Build(
                new DropCheckConstraintsDifference
                {
                    Name = table.Name,
                    SchemaName = table.SchemaName,
                    ConstraintsToDrop = checkConstraints
                }),
                StatementType.DropCheckConstraint
            );

            script.AddScriptStatement(scriptStatement, table, tableComparison);
        }

        /// <summary>
        /// Finds the check constraints that exist only in the target of the deployment.
        /// </summary>
        private List<Comparison.Comparison> FindDeletedCheckConstraints(Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // A constraint is dropped when it exists only on the target: OnlyInY when deploying to
            // Y, OnlyInX otherwise. This mirrors the selection in AddCheckConstraintsPlanner.
            return tableComparison.SubComparisons.Where(s 
                => s.ComparisonObjectType == ComparisonObjectType.CheckConstraint
                && s.Status() == (direction == ScriptingDirection.DeployingToY 
                    ? DiffStatus.OnlyInY 
                    : DiffStatus.OnlyInX)).ToList();
        }
    }
}
