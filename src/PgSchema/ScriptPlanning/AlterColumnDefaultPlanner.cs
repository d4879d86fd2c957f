/*
 * Builds one statement that sets new defaults for every column in the table comparison with a
 * Default difference whose status is Different. The default expression is read from the difference
 * itself, taking the X value when deploying to Y and the Y value otherwise. All such columns are
 * collected into one ColumnsDefaultDifference for AlterColumnDefaultStatement.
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
    public class AlterColumnDefaultPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            // The filter stays a lazy query, so it is evaluated once by Count and again when the
            // projection is materialised with ToList.
            IEnumerable<Comparison.Comparison> columnDifferences = tableComparison.SubComparisons.Where(s =>
                s.ComparisonObjectType == ComparisonObjectType.Column
                    && s.Differences.Any(d => d.Status == DiffStatus.Different
                    && d.DifferenceProperty == DifferenceProperty.Default));

            // Exit fast. No need to continue if there are no column differences.
            if (columnDifferences.Count() == 0)
            {
                return;
            }

            // The table named in the statement is Y when deploying to Y, otherwise X.
            ITable targetTable = script.Direction == ScriptingDirection.DeployingToY ?
                tableComparison.Y : tableComparison.X;

            IEnumerable<ColumnDefaultDifference> columnDefaultDifferences = columnDifferences.Select(c =>
            {
                // First takes the first Default entry without checking its status. The filter only
                // guarantees that some Default entry is Different.
                IDifference defaultDifference = c.Differences.First(d => d.DifferenceProperty == DifferenceProperty.Default);

                // The as string cast yields null for a null or non-string value, so a missing
                // default reaches the builder as null.
                return new ColumnDefaultDifference()
                {
                    Name = c.Name,
                    Default = script.Direction == ScriptingDirection.DeployingToY ?
                        defaultDifference.XValue as string : defaultDifference.YValue as string
                };
            });

            ScriptStatement scriptStatement = new ScriptStatement(new AlterColumnDefaultStatement()
                .Build(new ColumnsDefaultDifference()
                {
                    Name = targetTable.Name,
                    SchemaName = targetTable.SchemaName,
                    ColumnsToAlterDefault = columnDefaultDifferences.ToList()
                }), StatementType.AlterColumnDefault);

            // Add the script statement to the plan.
            script.AddScriptStatement(scriptStatement, targetTable, tableComparison, null);
        }
    }
}
