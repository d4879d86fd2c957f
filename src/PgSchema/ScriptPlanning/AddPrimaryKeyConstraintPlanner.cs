/*
 * Scripts primary key constraints that exist only in the source schema as one statement that adds
 * them to an existing table. Plan calls FindNewPrimaryKeyConstraints to select the primary-key
 * sub-comparisons whose status marks them as new for the current direction. It stops early when
 * the list is empty. Otherwise it builds one add-constraints statement naming the target-side
 * table and adds it to the plan with the table comparison.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Create.Table;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AddPrimaryKeyConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            var pkConstraints = FindNewPrimaryKeyConstraints(tableComparison, script.Direction);

            if (pkConstraints.Count() == 0)
            {
                return;
            }

            // The table being altered is always the target: Y when deploying to Y, X when
            // deploying to X.
            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            // Only one side holds a new constraint, so the cast falls through to YObject whenever
            // XObject is not a primary key constraint.
            script.AddScriptStatement(
                new ScriptStatement(
                    new Scripting.Statements.Alter.Table.AddPkConstraintsStatement().Build(
                        new AddPrimaryKeyConstraintsDifference()
                        {
                            Name = table.Name,
                            SchemaName = table.SchemaName,
                            ConstraintsToAdd = pkConstraints.Select(c => c.XObject as IPrimaryKeyConstraint ?? c.YObject as IPrimaryKeyConstraint).ToList()
                        }),
                    StatementType.AddPrimaryKeyConstraint),
                table,
                tableComparison);
        }

        private List<Comparison.Comparison> FindNewPrimaryKeyConstraints(Comparison.Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // The status that means "new" flips with direction: OnlyInX when X is the source,
            // OnlyInY when Y is the source.
            var newPkConstraintStatus = direction == ScriptingDirection.DeployingToY ? Comparison.DiffStatus.OnlyInX : Comparison.DiffStatus.OnlyInY;

            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.PrimaryKeyConstraint && s.Status() == newPkConstraintStatus)
                .ToList();
        }

    }
}
