/*
 * Scripts the foreign keys that exist only in the source schema as one statement that adds them to
 * a table present on both sides. Plan asks FindNewForeignKeys for the table's foreign-key
 * sub-comparisons that count as new for the current direction. It returns without adding anything
 * when there are none. Otherwise it builds a single add-constraints statement and registers it
 * against the target-side table and its comparison.
 */
using Comparison;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Create.Table;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AddForeignKeyConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            var foreignKeys = FindNewForeignKeys(tableComparison, script.Direction);

            if (foreignKeys.Count() == 0)
            {
                return;
            }

            // The target is Y when deploying to Y and X otherwise, so its name and schema are the
            // ones the statement addresses.
            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            // The `??` takes the X-side object and falls back to Y when X holds no foreign key, so
            // either side's new key is picked up.
            script.AddScriptStatement(
                new ScriptStatement(
                    new Scripting.Statements.Alter.Table.AddForeignKeyConstraintsStatement().Build(
                        new AddFkConstraintsDifference()
                        {
                            Name = table.Name,
                            SchemaName = table.SchemaName,
                            ConstraintsToAdd = foreignKeys.Select(c => c.XObject as IForeignKeyConstraint ?? c.YObject as IForeignKeyConstraint).ToList()
                        }),
                    StatementType.AddForeignKeyConstraint),
                table,
                tableComparison);
        }

        private List<Comparison.Comparison> FindNewForeignKeys(Comparison.Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // Deploying to Y makes X the source, so a key found only in X is new; in the other
            // direction, a key found only in Y is new.
            var newForeignKeyStatus = direction == ScriptingDirection.DeployingToY ? Comparison.DiffStatus.OnlyInX : Comparison.DiffStatus.OnlyInY;

            return tableComparison.SubComparisons.Where(s => s.ComparisonObjectType == Comparison.Comparers.Cluster.ComparisonObjectType.ForeignKeyConstraint && s.Status() == newForeignKeyStatus)
                .ToList();
        }

    }
}
