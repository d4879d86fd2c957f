/*
 * Scripts a column precision change as a full data type change for each column that
 * ScriptPlannerFunctions.FindColumnDataTypePrecisionDifferences returns. It reuses the
 * ColumnDataTypeDifference shape, AlterColumnDatatypeStatement and
 * StatementType.AlterColumnDatatype used for plain type changes. All matching columns of one table
 * go into a single statement built from the source-side column definitions.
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
    public class AlterColumnDataTypePrecisionPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison<ITable> tableComparison)
        {
            List<Comparison.Comparison> columnDifferences = ScriptPlannerFunctions.FindColumnDataTypePrecisionDifferences(tableComparison);

            // Returning here keeps a table without precision differences out of the plan entirely.
            if (columnDifferences.Count() == 0)
            {
                return;
            }

            // X is the table altered when undeploying and Y when deploying, mirroring which side
            // supplies the column definitions below.
            ITable targetTable = script.Direction == ScriptingDirection.DeployingToY ?
                tableComparison.Y : tableComparison.X;

            // Evaluated lazily; the list passed to the builder is only produced by the ToList call
            // in the statement construction.
            IEnumerable<ColumnDataTypeDifference> columnDataTypeDifferences =
                columnDifferences.Select(c =>
                {
                    //target column definition is the x object for deployments, and y object for undeploys
                    IColumn targetColumn = script.Direction == ScriptingDirection.DeployingToY ?
                        c.XObject as IColumn :
                        c.YObject as IColumn;

                    // Only the column name and source column are passed, so the builder must
                    // derive the new precision from the column object itself.
                    return new ColumnDataTypeDifference()
                    {
                        Name = c.Name,
                        ColumnToAlter = targetColumn
                    };
                });

            ScriptStatement scriptStatement = new ScriptStatement(
                new AlterColumnDatatypeStatement().Build(new ColumnsDataTypeDifference()
                {
                    Name = targetTable.Name,
                    SchemaName = targetTable.SchemaName,
                    ColumnsToAlterDataType = columnDataTypeDifferences.ToList()
                }), StatementType.AlterColumnDatatype);

            // Add the script statement to the plan.
            script.AddScriptStatement(scriptStatement, targetTable, tableComparison, null);
        }
    }
}
