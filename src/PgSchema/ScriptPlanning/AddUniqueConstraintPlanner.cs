/*
 * Scripts unique constraints that exist only in the source schema as a single statement that adds
 * them to an existing table. Plan calls FindNewUniqueConstraints to filter the table's
 * unique-constraint sub-comparisons by the status that means "new" for the current direction. It
 * returns with nothing added when none match. Otherwise it builds one add-constraints statement
 * for the target-side table and registers it on the plan with the table comparison.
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
    public class AddUniqueConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            var uniqueConstraints = FindNewUniqueConstraints(tableComparison, script.Direction);

            if (uniqueConstraints.Count() == 0)
            {
                return;
            }

            // Choosing the target side means the generated statement names the table as it exists
            // in the schema being changed.
            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            // XObject is tried first and YObject is the fallback, so the constraint is found
            // whichever side it exists on.
            script.AddScriptStatement(
                new ScriptStatement(
                    new Scripting.Statements.Alter.Table.AddUniqueConstraintsStatement().Build(
                        new AddUniqueConstraintsDifference()
                        {
                            Name = table.Name,
                            SchemaName = table.SchemaName,
                            ConstraintsToAdd = uniqueConstraints.Select(c => c.XObject as IUniqueConstraint ?? c.YObject as IUniqueConstraint).ToList()
                        }),
                    StatementType.AddUniqueConstraint),
                table,
                tableComparison);
        }

        private List<Comparison.Comparison> FindNewUniqueConstraints(Comparison.Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // With DeployingToY, X is the source and a constraint only in X must be added;
            // otherwise the same holds for one only in Y.
            var newUniqueConstraintStatus = direction == ScriptingDirection.DeployingToY ? Comparison.DiffStatus.OnlyInX : Comparison.DiffStatus.OnlyInY;

            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == ComparisonObjectType.UniqueConstraint && s.Status() == newUniqueConstraintStatus)
                .ToList();
        }

    }
}
