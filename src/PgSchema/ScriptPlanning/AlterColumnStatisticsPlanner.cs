/*
 * Builds one statement setting the statistics value for each column of a table whose Statistics
 * property differs. Plan filters the column sub-comparisons with FindColumnDifferences and
 * converts them with the public FindColumnsToAlter. It then builds a single
 * AlterColumnStatisticsStatement against the table being changed. Values come from X when
 * deploying to Y and from Y otherwise.
 */
using Comparison;
using Comparison.Comparers.Cluster;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Alter.Table;
using Scripting.Statements.Create.Table;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPlanning
{
    public class AlterColumnStatisticsPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            List<Comparison.Comparison> columnDifferences = FindColumnDifferences(tableComparison);

            // With no Statistics differences the method returns and adds nothing.
            if (columnDifferences.Count() == 0)
            {
                return;
            }

            // The direction is passed explicitly so FindColumnsToAlter does not depend on the plan
            // object and can be called on its own.
            List<ColumnStatisticsDifference> columnsToAlter = FindColumnsToAlter(
                columnDifferences, script.Direction);

            ITable targetTable = script.Direction == ScriptingDirection.DeployingToY ?
                tableComparison.Y : tableComparison.X;

            ScriptStatement scriptStatement = new ScriptStatement(
                new AlterColumnStatisticsStatement().Build(new ColumnsStatisticsDifference()
                {
                    Name = targetTable.Name,
                    SchemaName = targetTable.SchemaName,
                    ColumnsToAlter = columnsToAlter
                }), StatementType.AlterColumnStatistics);

            // Add the script statement to the plan.
            script.AddScriptStatement(scriptStatement, targetTable, tableComparison, null);
        }

        private List<Comparison.Comparison> FindColumnDifferences(Comparison<ITable> tableComparison)
        {
            // A column qualifies if any of its differences is a Different Statistics entry. Other
            // differences on the same column do not exclude it, unlike the max-length filter,
            // which rejects columns whose data type differs.
            return tableComparison.SubComparisons.Where(s => 
                s.ComparisonObjectType == ComparisonObjectType.Column 
                    && s.Differences.Any(d => d.Status == DiffStatus.Different
                    && d.DifferenceProperty == DifferenceProperty.Statistics)).ToList();
        }

        /// <summary>
        /// Returns a list of <see cref="ColumnStatisticsDifference"/> from a list of column comparisons.
        /// </summary>
        public List<ColumnStatisticsDifference> FindColumnsToAlter(IEnumerable<Comparison.Comparison> columnDifferences, ScriptingDirection direction)
        {
            return columnDifferences.Select(c =>
            {
                // First throws InvalidOperationException for a column with no Statistics entry;
                // that cannot happen for columns coming from FindColumnDifferences.
                IDifference statisticsDifference = c.Differences.First(d => d.DifferenceProperty == DifferenceProperty.Statistics);

                // The value must be a boxed long. For example, an XValue of 1000L yields
                // Statistics 1000 when deploying to Y.
                return new ColumnStatisticsDifference()
                {
                    Name = c.Name,
                    Statistics = direction == ScriptingDirection.DeployingToY ?
                        (long)statisticsDifference.XValue : (long)statisticsDifference.YValue
                };
            }).ToList();   
        }
    }
}
