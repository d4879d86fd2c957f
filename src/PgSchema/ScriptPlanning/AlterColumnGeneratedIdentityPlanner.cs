/*
 * Scripts identity-column changes for a table as one statement. ScriptPlannerFunctions selects the
 * column comparisons with identity differences. Their source-side columns are then handed to the
 * identity alter statement, which is built for the target table.
 */
using Comparison;
using DatabaseObjects;
using Scripting;
using Scripting.Differences.Interfaces;
using Scripting.Statements.Create.Table;
using System;
using System.Linq;

namespace ScriptPlanning
{
    public class AlterColumnGeneratedIdentityPlanner : IAlterPlanner<ITable>
    {
        public void Plan(ScriptPlan script, ScriptingOptions scriptingOptions, Comparison.Comparison<ITable> tableComparison)
        {
            // Which differences count as identity changes is decided by the shared helper, not
            // here.
            var columnDifferences = ScriptPlannerFunctions.FindColumnIdentityColDifferences(tableComparison);

            if(columnDifferences.Count() == 0)
            {
                return;
            }

            var table = script.Direction == ScriptingDirection.DeployingToY ? tableComparison.Y : tableComparison.X;

            // Columns are read from X when deploying to Y and from Y otherwise, so the statement
            // carries the desired source definitions.
            script.AddScriptStatement(
                new ScriptStatement(
                    new Scripting.Statements.Alter.Table.AlterColumnIdentityStatement().Build(
                        new ColumnsIdentityDifference()
                        {
                            Name = table.Name,
                            SchemaName = table.SchemaName,
                            ColumnsToAlter = columnDifferences.Select(c => script.Direction == ScriptingDirection.DeployingToY ? c.XObject as IColumn : c.YObject as IColumn).ToList()
                        }),
                    StatementType.AlterColumnIdentity),
                table,
                tableComparison);
        }
    }
}
