/*
 * Plans the rename of a table's primary key constraint when the compared tables hold primary keys
 * that differ in constraint name. It takes the first such primary key sub-comparison, reads the
 * old name from the side being deployed to and the new name from the other side, and adds one
 * rename statement for the target table to the plan.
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
    public class RenamePrimaryKeyConstraintPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            var renamablePrimaryKeyConstraints = FindRenamablePrimaryKeyConstraints(tableComparison, script.Direction);

            if (renamablePrimaryKeyConstraints.Count() == 0)
            {
                return;
            }

            // Only the first matching sub-comparison is scripted; any further matches add nothing.
            var comparison = renamablePrimaryKeyConstraints[0];

            var targetTable = script.Direction == ScriptingDirection.DeployingToY
                ? tableComparison.Y
                : tableComparison.X;

            // Deploying to Y replaces Y's name with X's: with orders_pkey in X and pk_orders in Y,
            // pk_orders is renamed to orders_pkey. Other directions swap the sides.
            var oldPkConstraint = script.Direction == ScriptingDirection.DeployingToY
                ? comparison.YObject as IPrimaryKeyConstraint
                : comparison.XObject as IPrimaryKeyConstraint;

            var newPkConstraint = script.Direction == ScriptingDirection.DeployingToY
                ? comparison.XObject as IPrimaryKeyConstraint
                : comparison.YObject as IPrimaryKeyConstraint;
            
            var renamePrimaryKeyDifference = new RenamePrimaryKeyConstraintsDifference
            {
                Name = targetTable.Name,
                SchemaName = targetTable.SchemaName,
                NewConstraintName = newPkConstraint.ConstraintName,
                OldConstraintName = oldPkConstraint.ConstraintName
            };

            var renamePkConstraintStatement = new RenamePkConstraintStatement();
            var parsedStatement = renamePkConstraintStatement.Build(renamePrimaryKeyDifference);
            var scriptRenamePrimaryKey = new ScriptStatement(parsedStatement, StatementType.RenamePrimaryKeyConstraint);

            script.AddScriptStatement(scriptRenamePrimaryKey, targetTable, tableComparison);
        }

        private List<Comparison.Comparison> FindRenamablePrimaryKeyConstraints(Comparison.Comparison<ITable> tableComparison, ScriptingDirection direction)
        {
            // Matches only primary key sub-comparisons marked Different overall that also list a
            // ConstraintName difference marked Different, so a primary key that differs only in
            // other properties is not renamed here.
            return tableComparison.SubComparisons.Where(s => 
                    s.ComparisonObjectType == ComparisonObjectType.PrimaryKeyConstraint &&
                    s.Status() == DiffStatus.Different &&
                    s.Differences.Any(d => d.DifferenceProperty == DifferenceProperty.ConstraintName && d.Status == DiffStatus.Different))
                .ToList();
        }
    }
}
