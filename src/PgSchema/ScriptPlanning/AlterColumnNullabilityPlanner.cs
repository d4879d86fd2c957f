/*
 * Builds one statement that switches columns between nullable and not nullable for every column
 * ScriptPlannerFunctions.FindColumnNullabilityDifferences returns for a table. The wanted
 * nullability is read from each column's Nullable difference, taking the source side: X when
 * deploying to Y, Y otherwise. The columns are gathered into one ColumnsNullableDifference for
 * AlterColumnNullabilityStatement.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using Comparison.Difference;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AlterColumnNullabilityPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            List<Comparison.Comparison> columnDifferences = ScriptPlannerFunctions.FindColumnNullabilityDifferences(tableComparison);

            // Exit fast. No need to continue if there are no column differences.
            if (columnDifferences.Count() == 0)
            {
                return;
            }

            // The table being changed is Y when deploying to Y and X otherwise.
            ITable targetTable = script.Direction == ScriptingDirection.DeployingToY ?
                tableComparison.Y : tableComparison.X;

            IEnumerable<ColumnNullableDifference> columnNullableDifferences = columnDifferences.Select(c =>
            {
                // This relies on the helper returning only columns that have a Nullable
                // difference. Otherwise First throws InvalidOperationException.
                IDifference nullableDiff = c.Differences.First(d => d.DifferenceProperty == DifferenceProperty.Nullable);

                // Unboxing to bool needs a boxed bool. A null value throws NullReferenceException
                // and another type throws InvalidCastException.
                return new ColumnNullableDifference()
                {
                    Name = c.Name,
                    Nullable = script.Direction == ScriptingDirection.DeployingToY ?
                        (bool)nullableDiff.XValue : (bool)nullableDiff.YValue
                };
            });

            ScriptStatement scriptStatement = new ScriptStatement(new AlterColumnNullabilityStatement()
                .Build(new ColumnsNullableDifference()
                {
                    Name = targetTable.Name,
                    SchemaName = targetTable.SchemaName,
                    ColumnsToAlter = columnNullableDifferences.ToList()
                }), StatementType.AlterColumnNullability);

            // Add the script statement to the plan.
            script.AddScriptStatement(scriptStatement, targetTable, tableComparison, null);
        }
    }
}
