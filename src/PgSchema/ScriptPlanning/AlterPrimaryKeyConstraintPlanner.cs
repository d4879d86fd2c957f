/*
 * Scripts a change to a table's primary key when the key differs in its columns.
 * FindAlterablePrimaryKeyConstraints selects the primary-key comparisons that are Different and
 * have a column-name sub-comparison that is not Identical. Plan uses the first match to pair the
 * source-side key as the new constraint with the target-side key as the old one. That pair goes
 * into one alter statement for the target table.
 */
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AlterPrimaryKeyConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            // A key that differs only in properties other than its columns is not returned, so it
            // produces no statement here.
            var pkConstraints = FindAlterablePrimaryKeyConstraints(tableComparison, script.Direction);

            if (pkConstraints.Count() == 0)
            {
                return;
            }

            // Only the first matching comparison is used; any further matches are ignored.
            var pkComparison = pkConstraints[0];


            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            // The new constraint comes from the source side and the old one from the target side:
            // with DeployingToY, X is new and Y is old.
            var newPkConstraint = script.Direction == ScriptingDirection.DeployingToY ? pkComparison.XObject as IPrimaryKeyConstraint : pkComparison.YObject as IPrimaryKeyConstraint;
            var oldPkConstraint = script.Direction == ScriptingDirection.DeployingToY ? pkComparison.YObject as IPrimaryKeyConstraint : pkComparison.XObject as IPrimaryKeyConstraint;
            var statementBuilder = new AlterPkConstraintStatement();
            var statement = new ScriptStatement(statementBuilder.Build(new Scripting.Differences.Interfaces.AlterPrimaryKeyConstraintsDifference() { Name = table.Name, SchemaName = table.SchemaName, NewConstraint = newPkConstraint, OldConstraint = oldPkConstraint }), StatementType.AlterPrimaryKeyConstraint);

            script.AddScriptStatement(statement, table, tableComparison);
        }

        private List<Comparison.Comparison> FindAlterablePrimaryKeyConstraints(Comparison.Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // Requiring a non-identical ColumnName sub-comparison limits this planner to key
            // column changes. A column that was added, removed or renamed under the key all count.
            return tableComparison.SubComparisons
                            .Where(s => s.ComparisonObjectType == ComparisonObjectType.PrimaryKeyConstraint
                                        && s.Status() == Comparison.DiffStatus.Different
                                        && s.SubComparisons.Any(d => d.ComparisonObjectType == ComparisonObjectType.ColumnName
                                                  && d.Status() != Comparison.DiffStatus.Identical))
                            .ToList();
        }

    }
}
